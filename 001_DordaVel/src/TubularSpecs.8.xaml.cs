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
        /// The cards' size values bind through this, so a list that is bound again after a unit
        /// change shows them in the new units.
        /// </summary>
        private static readonly IValueConverter InchSizes = new InchSizeConverter();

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
                using (var reader = new StreamReader(typeof(TubularSpecs).Assembly.GetManifestResourceStream("DordaVel.src.TubularSpecs.xaml")))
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
        /// In metric units a value given in inches (text ending in an inch mark) is shown in mm
        /// through ConvertFractions; other values, and all values in imperial units, are shown
        /// as the data gives them.
        /// </summary>
        private sealed class InchSizeConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                if (((App)Application.Current).metricUnits && value is string size && size.EndsWith("\""))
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
