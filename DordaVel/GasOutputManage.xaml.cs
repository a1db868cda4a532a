/*
 * A page that only loads its XAML layout; its OnTapBackArrow handler awaits PopAsync, returning to
 * the page beneath it on the navigation stack.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Essentials;
using Syncfusion.ListView.XForms;
using Plugin.MtAdmob;

namespace DordaVel
{
	public partial class GasOutputManage : ContentPage
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public GasOutputManage ()
		{
			InitializeComponent ();
		}

		async void OnTapBackArrow (object sender, System.EventArgs args)
		{
			await Navigation.PopAsync ();
		}
	}
}
