// Stand-in for Syncfusion.SfChart.XForms.ChartAxis and the axis kind the app uses (NumericalAxis),
// with their titles. An axis keeps its range settings and passes its
// BindingContext on to its title.
using Xamarin.Forms;

namespace Syncfusion.SfChart.XForms
{
    public abstract class ChartAxis : BindableObject
    {
        Label title;

        // A Label: the code and the XAML give it a ChartAxisTitle.
        public Label Title
        {
            get => title;
            set => title = SfChart.Inherit(value, BindingContext);
        }

        public ChartLineStyle MajorGridLineStyle { get; set; }

        public bool ShowMajorGridLines { get; set; }

        public bool ShowMinorGridLines { get; set; }

        public bool OpposedPosition { get; set; }

        public bool IsInversed { get; set; }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SfChart.Inherit(title, BindingContext);
        }
    }

    // Minimum, Maximum and Interval are NaN until set: the range then follows the data.
    public class NumericalAxis : ChartAxis
    {
        public static readonly BindableProperty MinimumProperty =
            BindableProperty.Create(nameof(Minimum), typeof(double), typeof(NumericalAxis), double.NaN);

        public static readonly BindableProperty MaximumProperty =
            BindableProperty.Create(nameof(Maximum), typeof(double), typeof(NumericalAxis), double.NaN);

        public static readonly BindableProperty IntervalProperty =
            BindableProperty.Create("Interval", typeof(double), typeof(NumericalAxis), double.NaN);

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public NumericalPadding RangePadding { get; set; }
    }

    public enum NumericalPadding
    {
        None,
        Round
    }

    public class ChartAxisTitle : Label
    {
    }

    public class ChartTitle : Label
    {
    }

    public class ChartLineStyle : BindableObject
    {
        public Color StrokeColor { get; set; }
    }
}
