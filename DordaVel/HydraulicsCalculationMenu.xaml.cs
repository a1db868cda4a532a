/*
 * Drives a hydraulics menu page: a side drawer that opens favourites, unit sets or an about popup,
 * and four buttons that each push one calculation page. Button taps pass through
 * RunIsBusyTaskAsync and then the clickedButtons flag, so a burst of taps leads to at most one
 * push. Drawer taps are guarded separately by clickedDrawer. OnAppearing clears clickedButtons
 * when the page shows again, so the buttons work once the user comes back.
 */
using System;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HydraulicsCalMenu : ContentPage
    {
        App app = (App)Application.Current;

        /// <summary>
        /// Set only while RunIsBusyTaskAsync awaits a task; a tap arriving in that time is dropped,
        /// not queued.
        /// </summary>
        public bool IsBusy { get; set; }
        /// <summary>
        /// Set when a drawer item is handled and cleared in each switch case once its page or popup
        /// is opened.
        /// </summary>
        public bool clickedDrawer { get; set; }
        /// <summary>
        /// Each of the four button tasks sets this before pushing its page, and only OnAppearing
        /// clears it, so later taps are ignored until this menu is shown again.
        /// </summary>
        public bool clickedButtons { get; set; }

        public HydraulicsCalMenu()
        {
            InitializeComponent();

            // The drawer list is filled once per page instance from a new HamburgerMenuInfo.
            listView.ItemsSource = new HamburgerMenuInfo().hamburgerMenuList;

            clickedDrawer = false;
            clickedButtons = false;
        }

        /// <summary>
        /// Runs one awaitable at a time: a call made while another is running returns at once, and
        /// the finally block clears IsBusy even if the task throws.
        /// </summary>
        protected async System.Threading.Tasks.Task RunIsBusyTaskAsync(Func<System.Threading.Tasks.Task> awaitableTask)
        {
            if (IsBusy) return;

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
            await RunIsBusyTaskAsync(async () => await _BackArrow());
        }

        private async System.Threading.Tasks.Task _BackArrow()
        {
            // Navigate Back
            await Navigation.PopAsync();
        }

        void listView_ItemSelectedDoubleTap(object sender, ItemDoubleTappedEventArgs e)
        {
            System.Threading.Tasks.Task.Delay(100);
        }

        async void listView_ItemSelected(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // The 600 ms wait comes before the clickedDrawer check, so the guard is tested only
            // after the pause.
            await System.Threading.Tasks.Task.Delay(600);
            if (clickedDrawer) return;
            clickedDrawer = true;

            // Each case closes the drawer and clears SelectedItem, so the same item can be tapped
            // again, before it opens its target.
            switch ((e.ItemData as MenuItem).MenuTitle)
            {
                case "Favourites":
                    {
                        navigationDrawer.ToggleDrawer();
                        listView.SelectedItem = null;

                        await Navigation.PushAsync(new FavouritesSelection());
                        clickedDrawer = false;
                        break;
                    }
                case "Unit Sets":
                    {
                        navigationDrawer.ToggleDrawer();
                        listView.SelectedItem = null;

                        await Navigation.PushAsync(new UnitSelectionPage());
                        clickedDrawer = false;
                        break;
                    }
                case "About":
                    {
                        navigationDrawer.ToggleDrawer();
                        listView.SelectedItem = null;

                        popupAbout.Show(false);
                        clickedDrawer = false;
                        break;
                    }
            }
        }

        private async void OnTappedHydraAnnPressLossBP(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await _AnnPressureMenu());
        }

        private async System.Threading.Tasks.Task _AnnPressureMenu()
        {
            // Second guard after IsBusy: IsBusy is cleared as soon as the push finishes, while
            // this flag stays set until OnAppearing.
            if (clickedButtons) return;
            clickedButtons = true;

            // Short pause before the push; the other three button tasks use the same pattern.
            await System.Threading.Tasks.Task.Delay(100);
            await Navigation.PushAsync(new HydraulicsAnnPressureLossBP());
        }

        private async void OnTappedHydraIntPressLossBP(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await _PressureIntMenu());
        }

        private async System.Threading.Tasks.Task _PressureIntMenu()
        {
            if (clickedButtons) return;
            clickedButtons = true;

            await System.Threading.Tasks.Task.Delay(100);
            await Navigation.PushAsync(new HydraulicsIntPressureLossBP());
        }

        private async void OnTappedHydraECDBP(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await _ECDMenu());
        }

        private async System.Threading.Tasks.Task _ECDMenu()
        {
            if (clickedButtons) return;
            clickedButtons = true;

            await System.Threading.Tasks.Task.Delay(100);
            await Navigation.PushAsync(new HydraulicsECDBP());
        }

        private async void OnTappedSurgeSwabBP(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () => await _SurgeMenu());
        }

        private async System.Threading.Tasks.Task _SurgeMenu()
        {
            if (clickedButtons) return;
            clickedButtons = true;

            await System.Threading.Tasks.Task.Delay(100);
            await Navigation.PushAsync(new HydraulicsSurgeSwabBP());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Coming back to this page, for example after a pop from a calculation page,
            // re-enables the buttons.
            clickedButtons = false;
        }
    }
}
