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
			// Builds the page in code; this page adds no behaviour of its own.
			InitializeComponent ();
		}

		/// <summary>
		/// The title bar and its back arrow; the page has no other content.
		/// </summary>
		private void InitializeComponent ()
		{
			NavigationPage.SetHasNavigationBar (this, false);
			Content = new StackLayout { Children = { PumpOutputPage.CreateTitleBar ("Electrical Output", async (sender, e) => await Navigation.PopAsync ()) } };
		}
	}
}
