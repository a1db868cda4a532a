/*
 * Shows one survey's inclination plot. The constructor copies the chosen survey's stations, unit,
 * name and start depth from the app and derives an x-axis maximum. It then binds the page to
 * itself, and back-arrow taps pop the page through a busy guard.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfChart.XForms;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysIncPlot : ContentPage
    {
        public bool IsBusy { get; set; }

        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }
        public string surveyName { get; set; }

        public double minimumDepth { get; set; } = 0;
        public double MaxXAxis { get; set; } = 0;

        private App app = (App)Application.Current;

        public SurveysIncPlot(int SelectedPlotIndex)
        {
            InitializeComponent();

            // A negative index skips all setup, so the page binds with a null collection and zero
            // axis values.
            if (SelectedPlotIndex >= 0)
            {
                PlotSurveyDescription = new ObservableCollection<Survey>();
                // This replaces the empty collection created on the line above.
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;
                // This writes app-wide state, so other code reading drillingUnits sees this
                // survey's unit.
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;
                minimumDepth = app.SurveyCollection[SelectedPlotIndex].StartDepth;
                MainLabel.Text = surveyName;

                MaxXAxis = 0;
                foreach (Survey station in app.SurveyCollection[SelectedPlotIndex].SurveyList)
                {
                    MaxXAxis = MaxXAxis < station.Inc ? station.Inc : MaxXAxis;
                }

                // Adds headroom above the largest inclination. For example, a maximum of 87.4
                // gives 97.4, rounded to 97, and an empty list gives 10.
                MaxXAxis = Math.Round(MaxXAxis + 10, 0);
            }

            BindingContext = this;
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap while a pop is still awaited returns at once, so the page is not popped
            // twice.
            if (IsBusy)
                return;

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

        async void OnTapBackArrow(Object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }
    }
}
