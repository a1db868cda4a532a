/*
 * The pump calculators' menu page. Each tile handler runs inside RunIsBusyTaskAsync, which drops
 * taps while a task is still running. It then goes through OpenPage, which builds the new page
 * from a factory and pushes it. OpenPage's own flag blocks every tile until OnAppearing runs again
 * after the user comes back. The back arrow uses the same busy guard.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PumpCalculationMenu : ContentPage
    {
        public bool IsBusy { get; set; }
        public bool clickedButtons { get; set; }

        public PumpCalculationMenu()
        {
            InitializeComponent();
            clickedButtons = false;
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap while a task is running is dropped, not queued.
            if (IsBusy) return;

            // The finally block clears the flag even if the awaited task throws, so the menu never
            // stays locked by IsBusy.
            IsBusy = true;
            try
            {
                await awaitableTask();
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await Navigation.PopAsync());
        }

        private async void OnTappedPumpingRate(object sender, EventArgs args)
        {
            // The page is passed as a factory, so it is only built if OpenPage gets past its
            // guard.
            await RunIsBusyTaskAsync(async () => await OpenPage(() => new PumpsOutputRate()));
        }

        private async void OnTappedDuplexPump(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await OpenPage(() => new DuplexPumpCalc()));
        }

        private async void OnTappedTriplexPump(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await OpenPage(() => new TriplexPumpCalc()));
        }

        private async void OnTappedPumpSetup(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await OpenPage(() => new PumpsOutputManage()));
        }

        /// <summary>
        /// Once a tile is tapped, every tile is blocked until OnAppearing clears the flag.
        /// </summary>
        private async Task OpenPage(Func<Page> page)
        {
            // Unlike IsBusy, this flag stays set after the push finishes, so a second tile tapped
            // during the page transition is ignored too.
            if (clickedButtons) return;
            clickedButtons = true;

            await Task.Delay(100);
            await Navigation.PushAsync(page());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs when the menu shows again, including on the return from a calculator, and
            // reopens the tiles.
            clickedButtons = false;
        }
    }
}
