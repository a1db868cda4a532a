using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TubularSpecs : ContentPage
	{
		public TubularSpecs ()
		{
			// Builds the layout from markup; named elements stay null until this runs.
			InitializeComponent ();
		}
	}
}
