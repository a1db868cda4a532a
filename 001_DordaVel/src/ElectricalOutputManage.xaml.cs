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
			var backArrowTap = new TapGestureRecognizer ();
			backArrowTap.Tapped += async (sender, e) => await Navigation.PopAsync ();
			var backArrow = new Image { Source = "BackArrow24.png" };
			backArrow.GestureRecognizers.Add (backArrowTap);
			var titleBar = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				HeightRequest = 45,
				BackgroundColor = Color.FromRgb (2, 173, 205)
			};
			titleBar.Children.Add (backArrow);
			titleBar.Children.Add (new Label { Text = "Electrical Output", TextColor = Color.WhiteSmoke, VerticalOptions = LayoutOptions.Center });
			Content = new StackLayout { Children = { titleBar } };
		}
	}
}
