/*
 * Displays one saved survey, picked by index from the app's survey collection, exposing its
 * points, name, start depth and an axis maximum for binding. Tapping the back arrow pops the page,
 * with a busy flag ignoring taps while a pop is pending.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class SurveysDLSPlot : ContentPage
    {
        private App app = (App)Application.Current;
        public bool IsBusy { get; set; }

        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }
        public string surveyName { get; set; }
        public double minimumDepth { get; set; }
        public double MaxXAxis { get; set; }

        public SurveysDLSPlot(int SelectedPlotIndex)
        {
            InitializeComponent();

            // A negative index skips setup, leaving the survey list null and MaxXAxis zero.
            if (SelectedPlotIndex >= 0)
            {
                PlotSurveyDescription = new ObservableCollection<Survey>();
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;
                // Changes the app-wide length unit, so other readers of drillingUnits see this
                // survey's unit.
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;
                minimumDepth = app.SurveyCollection[SelectedPlotIndex].StartDepth;
                MaxXAxis = 0;
                MainLabel.Text = surveyName;

                foreach (Survey surveyPoint in app.SurveyCollection[SelectedPlotIndex].SurveyList)
                {
                    // Keeps the largest DLS; if none is positive it stays 0.
                    MaxXAxis = MaxXAxis < surveyPoint.DLS ? surveyPoint.DLS : MaxXAxis;
                }

                // Pads the peak by 10 and rounds, e.g. 7.46 becomes 17.
                MaxXAxis = Math.Round(MaxXAxis + 10, 0);
            }

            this.BindingContext = this;
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap during a pending pop returns at once instead of popping twice.
            if (IsBusy) return;
            IsBusy = true;

            try
            {
                await awaitableTask.Invoke();
            }
            finally
            {
                // Resets the flag even if the awaited task throws.
                IsBusy = false;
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
    }
}
