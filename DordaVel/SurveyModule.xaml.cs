/*
 * Drives a page listing the app-wide survey collection, where tapping a row expands its card and
 * makes it the target of the edit, plot-marking and delete buttons. Two indices are kept in step
 * with that shared collection: SelectedIndex for the open record, and SelectedPlotIndex for the
 * record marked with the green chart icon, which every plot and table page receives. Each button
 * handler runs through RunIsBusyTaskAsync, so overlapping taps are dropped. The plot and table
 * taps also set clickedButtons, which blocks further pushes until OnAppearing clears it when the
 * page shows again.
 */
using MarcTron.Plugin;
using MarcTron.Plugin.Controls;
using MarcTron.Plugin.Exceptions;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyModule : ContentPage
    {

        public int SelectedIndex { get; set; }

        public bool IsBusy { get; set; }

        /// <summary>
        /// The survey collection is shared through the running App instance, so this page and the
        /// pages it opens work on the same records.
        /// </summary>
        private App app = (App)Application.Current;

        public int SelectedPlotIndex { get; set; }

        /// <summary>
        /// Set by the first plot or table tap and cleared only in the constructor and OnAppearing,
        /// so at most one such page is pushed per visit to this page.
        /// </summary>
        public bool clickedButtons { get; set; }

        public SurveyModule()
        {
            InitializeComponent();

            // The open card and the green icon are kept on the records, so the indices start from
            // them. -1 means no record is open or marked for plotting; the plot pages receive it as is.
            SelectedIndex = app.SurveyCollection.IndexOf(app.SurveyCollection.FirstOrDefault(s => s.Height != 0));
            SelectedPlotIndex = app.SurveyCollection.IndexOf(app.SurveyCollection.FirstOrDefault(s => s.ChartIcon == "ChartGreen.png"));

            listView.ItemsSource = app.SurveyCollection;

            BindingContext = this;

            clickedButtons = false;
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // The check and the set both happen before any await, so a second tap that arrives
            // while the first task is still pending returns here; finally clears the flag even
            // when the task throws.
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

        private void HandleListSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (sender != null && sender is ListView)
            {
                SurveysDescription selectedItem = e.SelectedItem as SurveysDescription;

                int IndexSelected = app.SurveyCollection.IndexOf(selectedItem);

                // Clearing SelectedItem below lets the same row be tapped again, but it also
                // raises this event with a null item; IndexOf(null) gives -1, so that second call
                // is skipped here.
                if (IndexSelected >= 0)
                {
                    SelectedIndex = IndexSelected;

                    listView.ScrollTo(app.SurveyCollection[IndexSelected], ScrollToPosition.MakeVisible, false);

                    // Tapping the card that is already open collapses it, and SelectedIndex stays
                    // on it, so Edit, Plot and Delete still act on that record.
                    if (app.SurveyCollection[IndexSelected].Height != 0)
                    {
                        app.SurveyCollection[IndexSelected].Height = 0;

                        ((ListView)sender).SelectedItem = null;

                        return;
                    }

                    // Only one card is open at a time: every height is zeroed before the tapped
                    // card is set to 120.
                    foreach (SurveysDescription item in app.SurveyCollection)
                    {
                        item.Height = 0;
                    }

                    app.SurveyCollection[IndexSelected].Height = 120;

                    ((ListView)sender).SelectedItem = null;
                }
            }
        }

        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        private async void OnClickedAddSurveys(object sender, EventArgs e)
        {
            await RunIsBusyTaskAsync(_AddSurvey);
        }

        private async Task _AddSurvey()
        {
            await Task.Delay(100);

            // Count above 1 refuses the add: with 2 records the Android toast shows and no input
            // page is pushed.
            if (app.SurveyCollection.Count > 1)
            {
                var msg = Android.Widget.Toast.MakeText(Android.App.Application.Context, "Limited Version - Max 2 entries", Android.Widget.ToastLength.Long);
                msg.Show();
                return;
            }

            bool newItem = true;

            // Unlike Edit, which passes false and the open record's index, this passes true and
            // -1.
            await Navigation.PushAsync(new SurveyInput(newItem, -1));
        }

        private async void OnClickedEdit(object sender, EventArgs e)
        {
            await RunIsBusyTaskAsync(_Edit);
        }

        private async Task _Edit()
        {
            await Task.Delay(100);

            // With no record selected (-1), Edit, Plot and Delete all do nothing.
            if (SelectedIndex >= 0)
            {
                await Navigation.PushAsync(new SurveyInput(false, SelectedIndex));
            }
        }

        private async void OnClickedPlot(object sender, EventArgs e)
        {
            await RunIsBusyTaskAsync(_Plot);
        }

        private async Task _Plot()
        {
            await Task.Delay(100);

            if (SelectedIndex >= 0)
            {
                // Every icon is reset first so only one record carries the green marker that the
                // constructor searches for.
                foreach (SurveysDescription item in app.SurveyCollection)
                {
                    item.ChartIcon = "Chart.png";
                }

                app.SurveyCollection[SelectedIndex].ChartIcon = "ChartGreen.png";

                SelectedPlotIndex = SelectedIndex;
            }
        }

        private async void OnClickDelete(object sender, EventArgs e)
        {
            await RunIsBusyTaskAsync(_Delete);
        }

        private async Task _Delete()
        {
            await Task.Delay(100);

            if (SelectedIndex >= 0)
            {
                bool delete = await DisplayAlert("Confirm Delete", $"Do you really want to delete?", "Yes", "No");

                if (delete)
                {
                    // The plot index is adjusted before RemoveAt because this reads the record
                    // being deleted. Deleting the marked record clears the index, and deleting an
                    // earlier one shifts it down: plot index 3 with deleted index 1 gives 2.
                    // Deleting a later record leaves it unchanged.
                    if (app.SurveyCollection[SelectedIndex].ChartIcon == "ChartGreen.png")
                    {
                        SelectedPlotIndex = -1;
                    }
                    else if (SelectedIndex < SelectedPlotIndex)
                    {
                        SelectedPlotIndex = SelectedPlotIndex - 1;
                    }

                    app.SurveyCollection.RemoveAt(SelectedIndex);
                    SelectedIndex = -1;
                    // ItemsSource is set to null and back so the ListView rebuilds its rows from
                    // the changed collection.
                    listView.ItemsSource = null;
                    listView.ItemsSource = app.SurveyCollection;
                }
            }
        }

        private async void OnTappedInc(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedInc);
        }

        private async Task _TappedInc()
        {
            // Unlike IsBusy, clickedButtons stays set after the push finishes, so later taps are
            // ignored until OnAppearing runs again.
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            // SelectedPlotIndex may be -1 here when no record is marked; it is passed on
            // unchanged.
            await Navigation.PushAsync(new SurveysIncPlot(SelectedPlotIndex));
        }

        private async void OnTappedAzi(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedAzi);
        }

        private async Task _TappedAzi()
        {
            // This uses the same guard-and-push pattern as _TappedInc; only the page type differs,
            // as it does in the handlers below.
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            await Navigation.PushAsync(new SurveysAziPlot(SelectedPlotIndex));
        }

        private async void OnTappedDLS(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedDLS);
        }

        private async Task _TappedDLS()
        {
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            await Navigation.PushAsync(new SurveysDLSPlot(SelectedPlotIndex));
        }

        private async void OnTappedBuild(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedBuild);
        }

        private async Task _TappedBuild()
        {
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            await Navigation.PushAsync(new SurveysBuildPlot(SelectedPlotIndex));
        }

        private async void OnTappedWalk(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedWalk);
        }

        private async Task _TappedWalk()
        {
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            await Navigation.PushAsync(new SurveysWalkPlot(SelectedPlotIndex));
        }

        private async void OnTappedPlanView(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedPlanView);
        }

        private async Task _TappedPlanView()
        {
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            await Navigation.PushAsync(new SurveysPlanViewPlot(SelectedPlotIndex));
        }

        private async void OnTappedTable(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_TappedTable);
        }

        private async Task _TappedTable()
        {
            if (clickedButtons)
            {
                return;
            }

            clickedButtons = true;

            await Task.Delay(100);

            await Navigation.PushAsync(new SurveysSummaryTable(SelectedPlotIndex));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Returning from a pushed plot or table page lands here, which re-enables the plot and
            // table taps.
            clickedButtons = false;
        }
    }
}
