using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysBuildPlot : ContentPage
    {
        public bool IsBusy { get; set; }
        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }
        public string surveyName { get; set; }
        public double minimumDepth { get; set; }
        public double MaxXAxis { get; set; }
        public double MinXAxis { get; set; }
        App app = (App)Application.Current;
        /// <summary>
        /// Loads the survey at the given position in the app's SurveyCollection for plotting; a
        /// negative index skips all setup, so the collection stays null and both axis limits stay
        /// 0.
        /// </summary>
        public SurveysBuildPlot(int SelectedPlotIndex)
        {
            InitializeComponent();
            if (SelectedPlotIndex >= 0)
            {
                PlotSurveyDescription = new ObservableCollection<Survey>();
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;
                // Writes this survey's unit into the app-wide drillingUnits, so the change
                // outlives this page.
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;
                minimumDepth = app.SurveyCollection[SelectedPlotIndex].StartDepth;
                // Starting with the minimum at 360 and the maximum at 0 lets the loop narrow them
                // to the smallest and largest station Build.
                MinXAxis = 360;
                MaxXAxis = 0;
                MainLabel.Text = surveyName;
                foreach (var station in app.SurveyCollection[SelectedPlotIndex].SurveyList)
                {
                    MinXAxis = MinXAxis > station.Build ? station.Build : MinXAxis;
                    MaxXAxis = MaxXAxis < station.Build ? station.Build : MaxXAxis;
                }
                // A survey with no stations leaves the minimum at 360; it then starts at 0 too.
                MinXAxis = Math.Min(MinXAxis, MaxXAxis);
                // Pads the axis by 10 on each side and rounds to whole units, e.g. Builds of 3 and
                // 8 give an axis from -7 to 18.
                MinXAxis = Math.Round(MinXAxis - 10, 0);
                MaxXAxis = Math.Round(MaxXAxis + 10, 0);
            }
            BindingContext = this;

        }

        /// <summary>
        /// A call made while IsBusy is set is dropped, not queued; the finally clears IsBusy even
        /// when the task throws, so later taps still work.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            if (IsBusy)
            {
                return;
            }
            IsBusy = true;
            try
            {
                await awaitableTask.Invoke();
            }
            finally
            {
                IsBusy = false;
            }
        }

        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        async Task _BackArrow()
        {
            await Navigation.PopAsync(); 
        }
    }
}
