using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using DordaVel.ViewModels;
using DrillingCommon;
using Syncfusion.SfNavigationDrawer.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
        private SfNavigationDrawer navigationDrawer;

        private Label TitleLabel;

        private ListView DrillPipeListView;
        private ListView HWDPListView;
        private ListView DCListView;

        private Button ImperialButton;
        private Button MetricButton;
        private Button DrillPipeButton;
        private Button HWDPButton;
        private Button DCButton;

        private Picker ConnectionFilterPicker;
        private Picker ODFilterPicker;

        private ObservableCollection<TubularDrillPipeSpecs> drillPipeCollection;
        private ObservableCollection<HWDPSpecs> hwdpCollection;
        private ObservableCollection<HWDPSpecs> dcCollection;

        /// <summary>
        /// The cards' inch sizes bind through this, so a list that is bound again after a unit
        /// change shows them in the new units.
        /// </summary>
        private static readonly IValueConverter InchSizes = new InchSizeConverter();

        /// <summary>
        /// InchSizes for a path that holds an inch size (an OD, an ID or a wall thickness), none
        /// for any other path.
        /// </summary>
        private static IValueConverter ConverterFor(string path)
        {
            return Array.IndexOf(new[] { "PipeOD", "PipeID", "TubeID", "WallThickness", "TJID", "TJOD" }, path) < 0 ? null : InchSizes;
        }

        private DataTemplate drillPipeTemplate;

        /// <summary>
        /// The drill pipe card is the item template of the "listsview" resource in
        /// TubularSpecs.xaml. That markup is loaded here once, into a page of its own, and is not
        /// this page's layout, which InitializeComponent builds in code.
        /// </summary>
        private object LoadDrillPipeTemplate()
        {
            if (drillPipeTemplate == null)
            {
                var markup = new ContentPage();
                using (var reader = new StreamReader(typeof(TubularSpecs).Assembly.GetManifestResourceStream("DordaVel.TubularSpecs.xaml")))
                {
                    markup.LoadFromXaml(reader.ReadToEnd());
                }
                markup.Resources.Add("InchSizes", InchSizes);
                drillPipeTemplate = ((ListView)markup.Resources["listsview"]).ItemTemplate;
            }
            return drillPipeTemplate.CreateContent();
        }

        private object LoadHWDPTemplate()
        {
            return CreateSpecificationCell();
        }

        private object LoadDrillCollarTemplate()
        {
            return new TubularItemTemplate().LoadDataTemplate();
        }

        /// <summary>
        /// In metric units an inch size is shown in mm through ConvertFractions; in imperial
        /// units it is shown as the data gives it.
        /// </summary>
        private sealed class InchSizeConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (((App)Application.Current).metricUnits && value is string size)
                {
                    return ConvertFractions(size);
                }
                return value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
    }
}
