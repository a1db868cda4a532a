/*
 * A page that only loads its XAML layout; its OnTapBackArrow handler awaits PopAsync, returning to
 * the page beneath it on the navigation stack.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Plugin.MtAdmob;

namespace DordaVel
{
	public partial class ElectricalOutputManage : ContentPage
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public ElectricalOutputManage ()
		{
			InitializeComponent ();
		}

		async void OnTapBackArrow (object sender, System.EventArgs args)
		{
			await Navigation.PopAsync ();
		}
	}
}
