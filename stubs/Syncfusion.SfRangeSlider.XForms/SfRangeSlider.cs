// Stand-in for Syncfusion's SfRangeSlider (assembly Syncfusion.SfRangeSlider.XForms): a slider
// that holds a Value between Minimum and Maximum.
using Xamarin.Forms;

namespace Syncfusion.SfRangeSlider.XForms
{
    public class SfRangeSlider : View
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double Value { get; set; }
    }
}
