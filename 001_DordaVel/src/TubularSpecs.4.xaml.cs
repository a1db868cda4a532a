using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
    }
}
