using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveysSummaryTable : ContentPage
    {
        private readonly App app = (App)Application.Current;

        public ObservableCollection<Survey> PlotSurveyDescription { get; set; }

        public bool IsBusy { get; set; }
        public string surveyName { get; set; }

        public SurveysSummaryTable(int SelectedPlotIndex)
        {
            InitializeComponent();

            // A negative index leaves the grid empty and the title blank.
            if (SelectedPlotIndex >= 0)
            {
                PlotSurveyDescription = new ObservableCollection<Survey>();
                // The grid shows the stored survey list itself, so changes made to that list
                // appear here.
                PlotSurveyDescription = app.SurveyCollection[SelectedPlotIndex].SurveyList;
                app.drillingUnits.LengthSurveyUnit = app.SurveyCollection[SelectedPlotIndex].SurveyUnit;
                surveyName = app.SurveyCollection[SelectedPlotIndex].SurveyName;
                dataGrid.ItemsSource = PlotSurveyDescription;

                MainLabel.Text = surveyName;
            }

            // Column headers bind with no path, so each unit converter receives this page itself
            // as its value.
            this.BindingContext = this;
        }

        /// <summary>
        /// Wrapper to prevent going to a new page because the user clicked multiple times or is pressing multiple controls at the same time.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap while a pop is still being awaited is dropped rather than queued.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                await awaitableTask();
            }
            finally
            {
                // Cleared in finally so a failed navigation does not lock out later taps.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Tapping the back arrow returns to the previous page
        /// </summary>
        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        /// <summary>
        /// Pops this page from the navigation stack
        /// </summary>
        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }
    }
}
