// Stand-in for Syncfusion.SfChart.XForms.SfChart, the chart control. It draws nothing; it keeps
// its series, axes, title, legend and behaviours, and passes its BindingContext on to its series
// and axes.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : View
    {
        ChartAxis primaryAxis, secondaryAxis;

        public SfChart()
        {
            Series.CollectionChanged += OnItemsAdded;
        }

        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();

        public ObservableCollection<ChartBehavior> ChartBehaviors { get; } = new ObservableCollection<ChartBehavior>();

        public ChartAxis PrimaryAxis
        {
            get => primaryAxis;
            set => primaryAxis = Inherit(value, BindingContext);
        }

        public ChartAxis SecondaryAxis
        {
            get => secondaryAxis;
            set => secondaryAxis = Inherit(value, BindingContext);
        }

        public ChartLegend Legend { get; set; }

        // A Label: the code gives it a ChartTitle.
        public Label Title { get; set; }

        public Color AreaBackgroundColor { get; set; }

        public Color AreaBorderColor { get; set; }

        public double AreaBorderWidth { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                Inherit(series, BindingContext);
            Inherit(primaryAxis, BindingContext);
            Inherit(secondaryAxis, BindingContext);
        }

        void OnItemsAdded(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (BindableObject item in e.NewItems)
                    Inherit(item, BindingContext);
        }

        // Gives a part the chart's (or its owner's) BindingContext unless the part has its own.
        internal static T Inherit<T>(T part, object context) where T : BindableObject
        {
            if (part != null)
                SetInheritedBindingContext(part, context);
            return part;
        }
    }
}
