// Stand-in for the smaller parts of Syncfusion.SfChart.XForms that the app sets: the legend, the
// zoom/pan behaviour and the data marker. They hold their settings only.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public class ChartLegend : BindableObject
    {
        public bool IsVisible { get; set; }
    }

    public abstract class ChartBehavior : BindableObject
    {
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
        public ZoomMode ZoomMode { get; set; }
    }

    public enum ZoomMode
    {
        X
    }

    // A marker on each point; LabelTemplate shows a label there (the EMW page's point labels).
    public class ChartDataMarker : BindableObject
    {
        public bool ShowLabel { get; set; }

        public DataTemplate LabelTemplate { get; set; }
    }
}
