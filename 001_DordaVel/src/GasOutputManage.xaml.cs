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
			// Builds the page in code; this page adds no behaviour of its own.
			InitializeComponent ();
		}

		/// <summary>
		/// The title bar and its back arrow; the page has no other content.
		/// </summary>
		private void InitializeComponent ()
		{
			NavigationPage.SetHasNavigationBar (this, false);
			Content = new StackLayout { Children = { PumpOutputPage.CreateTitleBar ("Gas Output", async (sender, e) => await Navigation.PopAsync ()) } };
		}
	}
}
