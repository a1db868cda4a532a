/*
 * Shows one survey from the app-wide SurveyCollection, chosen by index, and binds the page to
 * itself. The constructor also writes that survey's length unit into the app's shared
 * drillingUnits. A back tap pops the page through an IsBusy guard, so taps during a pop are
 * ignored.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysPlanViewPlot : ContentPage
    {
        public bool IsBusy { get; set; }

        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }

        public string surveyName { get; set; }

        App app = (App)Application.Current;

        public SurveysPlanViewPlot(int SelectedPlotIndex)
        {
            InitializeComponent();

            // A negative index skips setup, leaving PlotSurveyDescription null and the label as
            // declared.
            if (SelectedPlotIndex >= 0)
            {
                PlotSurveyDescription = new ObservableCollection<Survey>();

                // Replaces the empty collection above with the list object the app holds, so edits
                // here reach the app's survey.
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;

                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;

                MainLabel.Text = surveyName;
            }

            // Set last so bindings read the filled properties.
            BindingContext = this;
        }

        protected async System.Threading.Tasks.Task RunIsBusyTaskAsync(Func<System.Threading.Tasks.Task> awaitableTask)
        {
            // Re-entry guard: a second tap while the first pop is awaited returns at once.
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
                // Reset in finally so a throwing task does not block later taps.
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
