/*
 * Shows the app-wide favourites list on a page that closes with a back arrow. The constructor
 * binds the list view to the list held on the App instance, a tap on the arrow pops the page
 * through an IsBusy guard, and leaving the page resets and sets two App flags.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FavouritesSelection : ContentPage
    {
        readonly App app = (App)Application.Current;

        IList<FavouritesList.MenuItem> favouriteListApp;

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public FavouritesSelection()
        {
            InitializeComponent();

            FavouritesList favouritesList = new FavouritesList();

            favouriteListApp = app.FavouritesMenuApp.FavouriteList;

            favoList.ItemsSource = favouriteListApp;
        }

        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await _BackArrow());
        }
        async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // Ignores a second tap while an earlier task is still running, so quick repeated taps
            // cannot pop more than one page.
            if (IsBusy) //already running
                return;

            IsBusy = true;

            try
            {
                await awaitableTask();
            }
            finally
            {
                // Cleared in finally so a failing pop does not leave the page busy and ignoring
                // every later tap.
                IsBusy = false;
            }
        }

        protected override void OnDisappearing()
        {
            app.clickedDrawer = false;

            // Set whenever the page closes (back arrow or back button), whether or not any box
            // changed, and before the page below appears.
            app.favouritesChangedBool = true;
        }
    }
}
