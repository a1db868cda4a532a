using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class TrialMain : ContentPage
    {
        public TrialMain()
        {
        }
        /// <summary>
        /// As an async void handler, an exception from PushAsync is not passed back to the caller.
        /// </summary>
        async void OnTappedBit(object sender, EventArgs args)
        {
            // Loads the bit calculation menu.
            await Navigation.PushAsync(new BitCalculationMenu());
        }

        async void OnTappedPump(object sender, EventArgs args)
        {
            // Loads the pump calculation menu.
            await Navigation.PushAsync(new PumpCalculationMenu());
        }

        async void OnTappedHydraulics(object sender, EventArgs args)
        {
            // Loads the favourites selection page.
            await Navigation.PushAsync(new FavouritesSelection());
        }

        /// <summary>
        /// Pushes a fresh TrialMain rather than going back, so each tap adds another page to the
        /// navigation stack.
        /// </summary>
        async void OnTappedHydraulicsModule(object sender, EventArgs args)
        {
            // Loads a new main page.
            await Navigation.PushAsync(new TrialMain());
        }

    }
}
