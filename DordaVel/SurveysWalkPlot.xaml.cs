using Syncfusion.SfChart.XForms;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.MtAdmob;
using System.Collections.ObjectModel;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysWalkPlot : ContentPage
    {

        App app = (App)Xamarin.Forms.Application.Current;
        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }
        public string surveyName { get; set; }
        public SurveysWalkPlot(int SelectedPlotIndex)
		{
            InitializeComponent();
            // A negative index skips setup, leaving the chart empty.
            if (SelectedPlotIndex >= 0)
            {
                PlotSurveyDescription = new ObservableCollection<Survey>();
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;
                minimumDepth = app.SurveyCollection[SelectedPlotIndex].StartDepth;
                // Seeded inverted so the first walk replaces both bounds. Max starting at 0 keeps
                // 0 in range when all walks are negative; an empty list gives -10 to 10.
                MinXAxis = 360;
                MaxXAxis = 0;
                MainLabel.Text = surveyName;
                foreach (var item in app.SurveyCollection[SelectedPlotIndex].SurveyList)
                {
                    MinXAxis = MinXAxis > item.Walk ? item.Walk : MinXAxis;
                    MaxXAxis = MaxXAxis < item.Walk ? item.Walk : MaxXAxis;
                }
                MinXAxis = Math.Min(MinXAxis, MaxXAxis);
                // Pad 10 each side and round, e.g. walks 3.4 to 27.8 give an axis of -7 to 38.
                MinXAxis = Math.Round(MinXAxis - 10, 0);
                MaxXAxis = Math.Round(MaxXAxis + 10, 0);
            }
            // Set last: these properties raise no change notice, so the bindings read them only
            // here. Setting this earlier would leave the axes at their defaults.
            BindingContext = this;
        }

        public double minimumDepth { get; set; }
        public double MaxXAxis { get; set; }
        public double MinXAxis { get; set; }

        /// <summary>
        /// Runs a task while the page is marked busy, skipping it if another task is already running
        /// </summary>
        /// <param name="awaitableTask"></param>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // Stops a double tap from popping the page twice.
            if (IsBusy) //don't run a new task if busy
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


        /// <summary>
        /// Event triggered when back arrow touched for handling the back button click event on top manu notebook
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(() => _BackArrow());
        }

        /// <summary>
        /// Method to perform back action
        /// </summary>
        /// <returns></returns>
        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }
    }
}
