/*
 * Shows one survey's azimuth readings on a chart, picked by index from the application's shared
 * survey collection. The constructor copies that survey's list, name and start depth into
 * properties, sets the app-wide length unit to the survey's unit, and derives the x-axis maximum.
 * The page then binds to itself. The back arrow pops the page through a busy guard.
 */
using Syncfusion.SfChart.XForms;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysAziPlot: ContentPage
    {
        App app = (App)Application.Current;

        public SurveysAziPlot (int SelectedPlotIndex)
		{
			InitializeComponent ();

			// A negative index leaves the collection null and the depth and axis values at zero.
			if (SelectedPlotIndex >= 0)
			{
                PlotSurveyDescription = new ObservableCollection<Survey>();
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;
                minimumDepth = app.SurveyCollection[SelectedPlotIndex].StartDepth;
                MaxXAxis = 0;

                MainLabel.Text = surveyName;

                foreach (Survey item in app.SurveyCollection[SelectedPlotIndex].SurveyList)
                {
                    MaxXAxis = (MaxXAxis < item.Azi) ? item.Azi : MaxXAxis;
                }

                // Pads the largest azimuth by 10 and rounds it, so 347.6 becomes 358.
                MaxXAxis = (Math.Round(MaxXAxis + 10.0, 0));
            }

			BindingContext = this;
		}

        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }

        public bool IsBusy { get; set; }
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A tap that arrives while a pop is still awaited is dropped, so rapid taps do not
            // start a second pop.
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;
            try
            {
                await awaitableTask();
            }
            finally
            {
                // Reset in finally so a failed pop does not leave later taps blocked.
                IsBusy = false;
            }
        }

        public string surveyName { get; set; }

        public double minimumDepth { get; set; }
        public double MaxXAxis { get; set; }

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
