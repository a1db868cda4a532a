// Stand-in for Syncfusion.SfChart.XForms.SfChart, the chart control. It draws nothing; it keeps
// its series, axes, title, legend and behaviours, and passes its BindingContext on to them.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    [ContentProperty(nameof(Series))]
    public class SfChart : View
    {
        ChartAxis primaryAxis, secondaryAxis;
        ChartLegend legend;
        Label title;

        public SfChart()
        {
            Series.CollectionChanged += OnItemsAdded;
            ChartBehaviors.CollectionChanged += OnItemsAdded;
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

        public ChartLegend Legend
        {
            get => legend;
            set => legend = Inherit(value, BindingContext);
        }

        // A Label: the code gives it a ChartTitle, the XAML a plain Label.
        public Label Title
        {
            get => title;
            set => title = Inherit(value, BindingContext);
        }

        public Color AreaBackgroundColor { get; set; }

        public Color AreaBorderColor { get; set; }

        public double AreaBorderWidth { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            foreach (var series in Series)
                Inherit(series, BindingContext);
            foreach (var behavior in ChartBehaviors)
                Inherit(behavior, BindingContext);
            Inherit(primaryAxis, BindingContext);
            Inherit(secondaryAxis, BindingContext);
            Inherit(legend, BindingContext);
            Inherit(title, BindingContext);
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
