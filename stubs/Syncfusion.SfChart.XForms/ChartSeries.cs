// Stand-in for Syncfusion.SfChart.XForms.ChartSeries and the series kinds the app uses
// (LineSeries, SplineSeries). A series holds its points as ItemsSource read through XBindingPath
// and YBindingPath; it draws nothing.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartSeries : BindableObject
    {
        ChartAxis yAxis;

        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries));

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        public string Label { get; set; }

        public Color Color { get; set; }

        public bool EnableTooltip { get; set; }

        public DataTemplate TooltipTemplate { get; set; }

        public bool ListenPropertyChange { get; set; }

        public bool IsVisibleOnLegend { get; set; }

        // An axis of the series' own, in place of the chart's secondary axis.
        public ChartAxis YAxis
        {
            get => yAxis;
            set => yAxis = SfChart.Inherit(value, BindingContext);
        }

        public ChartDataMarker DataMarker { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SfChart.Inherit(yAxis, BindingContext);
        }
    }

    public class LineSeries : ChartSeries
    {
    }

    public class SplineSeries : ChartSeries
    {
        public SplineType SplineType { get; set; }
    }

    public enum SplineType
    {
        Monotonic
    }
}
