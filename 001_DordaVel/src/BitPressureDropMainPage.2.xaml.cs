using System;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class BitPressureDropMainPage : ContentPage
    {
        private SfTabView MainTabView;
        private SfTabItem MainCalculationsTab;
        private SfTabItem Chart;
        private SfNumericTextBox FlowEntryTextBox;
        private SfNumericTextBox MWEntryTextBox;
        private SfNumericTextBox TFAEntryTextBox;
        private Label PressureDropLabel;
        private Button FitDataButton;
        private SplineSeries Drop;
        private SplineSeries TFAData;

        public DrillingUnits units { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartPoint { get; set; }
        public bool fitDataToPointPressed { get; set; }

        App app = (App)Application.Current;

        public BitPressureDropMainPage()
        {
            InitializeComponent();

            fitDataToPointPressed = false;
            // The page uses the app-wide units, so unit choices made elsewhere apply here.
            units = app.drillingUnits;
            flowPickerSettings = new FlowPickerSettings();
            mwPickerSettings = new MWPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();
            chartData = new ChartData();
            chartPoint = new ChartData();

            BindingContext = this;
        }

        /// <summary>
        /// The chart tooltips: flow and pressure loss, and flow and TFA.
        /// </summary>
        private sealed class PressureDropTooltipTemplate
        {
            internal object[] parentValues;
            internal BitPressureDropMainPage root;

            internal object LoadDataTemplate()
            {
                return BitNozzleVelocMainPage.CreateTooltipLayout("Pressure Loss :", "YAxis");
            }
        }

        private sealed class TFATooltipTemplate
        {
            internal object[] parentValues;
            internal BitPressureDropMainPage root;

            internal object LoadDataTemplate()
            {
                return BitNozzleVelocMainPage.CreateTooltipLayout("TFA   :", "YYAxis");
            }
        }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second tap while a task runs is dropped, so one tap pushes or pops one page.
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

        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(() => Navigation.PopAsync());
        }

        async void OnTapNozzleCalculator(object sender, EventArgs e)
        {
            // The impact page's nozzle input on this page's own list; OnAppearing shows the TFA it
            // stores.
            await RunIsBusyTaskAsync(() => Navigation.PushAsync(new BitImpactTFAInput(app.nozzleDBListPressureDrop, tfa => app._TFABitPressureDrop = tfa)));
        }

        void OnFowEntryChanged(object sender, EventArgs e)
        {
            app._flowRateBitPressureDrop = Convert.ToDouble(FlowEntryTextBox.Value);
            ComputeBitPressureDrop();
        }

        void OnFowMWEntryChanged(object sender, EventArgs e)
        {
            app._MWBitPressureDrop = Convert.ToDouble(MWEntryTextBox.Value);
            ComputeBitPressureDrop();
        }

        void OnTFAEntryChanged(object sender, EventArgs e)
        {
            app._TFABitPressureDrop = Convert.ToDouble(TFAEntryTextBox.Value);
            ComputeBitPressureDrop();
        }

        /// <summary>
        /// Clears the inputs kept on app, the entries, the result, the nozzle list and the chart.
        /// </summary>
        void OnTapDeleteBin(object sender, EventArgs e)
        {
            app._flowRateBitPressureDrop = 0;
            app._MWBitPressureDrop = 0;
            app._TFABitPressureDrop = 0;

            FlowEntryTextBox.Value = 0;
            MWEntryTextBox.Value = 0;
            TFAEntryTextBox.Value = 0;
            PressureDropLabel.Text = "0";

            app.nozzleDBListPressureDrop.Clear();

            chartData.PressureDropResults.Clear();
            chartPoint.PressureDropResults.Clear();
        }

        /// <summary>
        /// Bit pressure loss from a flow and a TFA in the user's units, with the mud weight kept on
        /// app: MW q^2 / (10858 A^2) in psi from ppg, gpm and in^2 (nozzle coefficient 0.95).
        /// </summary>
        double PressureDrop(double flow, double tfa)
        {
            double flowRate = flow * units.FlowRateToImperial[units.FlowRateUnit];
            double area = tfa * units.AreaToImperial[units.AreaUnit];
            double mudWeight = app._MWBitPressureDrop * units.MudWeightToImperial[units.MudWeightUnit];

            return mudWeight * flowRate * flowRate / (10858 * area * area) / units.PressureToImperial[units.PressureUnit];
        }

        /// <summary>
        /// Skips the computation while any input is zero, so the result keeps its last value.
        /// </summary>
        void ComputeBitPressureDrop()
        {
            if (app._flowRateBitPressureDrop != 0 && app._MWBitPressureDrop != 0 && app._TFABitPressureDrop != 0)
            {
                chartPoint.PressureDropResults.Clear();
                double pressureDrop = PressureDrop(app._flowRateBitPressureDrop, app._TFABitPressureDrop);

                PressureDropLabel.Text = Math.Round(pressureDrop, 2).ToString();
                chartPoint.PressureDropResults.Add(new DataPoint(app._flowRateBitPressureDrop, pressureDrop, app._TFABitPressureDrop));
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The values on app may have changed on the nozzle list page.
            FlowEntryTextBox.Value = Math.Round(app._flowRateBitPressureDrop, 3);
            MWEntryTextBox.Value = Math.Round(app._MWBitPressureDrop, 3);
            TFAEntryTextBox.Value = Math.Round(app._TFABitPressureDrop, 3);

            ComputeBitPressureDrop();
        }

        void OnClickedFitDataToPoint(object sender, EventArgs e)
        {
            // One fit per visit to the chart tab: tab 0 rebuilds the data and enables the button.
            if (fitDataToPointPressed)
                return;

            fitDataToPointPressed = true;
            FitDataButton.IsEnabled = false;

            BitChart.FitDataToPoint(chartData.PressureDropResults, app._flowRateBitPressureDrop, app._TFABitPressureDrop, PressureDrop);
            if (chartData.PressureDropResults.Count > 0)
            {
                chartSettings.intervalTicksPressureDrop = BitChart.IntervalTicks(chartData.PressureDropResults[0].YAxis);
                chartSettings.minimumTicksFlow = Math.Floor(chartData.PressureDropResults[0].XAxis);
            }
        }

        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            if (e.Index == 0)
            {
                chartData.PressureDropResults.Clear();
                chartSettings.intervalTicksPressureDrop = new ChartSettings().intervalTicksPressureDrop;
                chartSettings.minimumTicksFlow = 0;
                fitDataToPointPressed = false;
                FitDataButton.IsEnabled = true;
            }

            if (e.Index == 1 && app._flowRateBitPressureDrop != 0 && app._MWBitPressureDrop != 0 && app._TFABitPressureDrop != 0)
            {
                BitChart.ComputePlotResults(chartData.PressureDropResults, chartSettings.maximumTicksFlow, units.AreaToImperial[units.AreaUnit], PressureDrop);
            }
        }
    }
}
