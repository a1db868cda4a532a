using DrillingCommon;
using Syncfusion.SfChart.XForms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
    }
}
