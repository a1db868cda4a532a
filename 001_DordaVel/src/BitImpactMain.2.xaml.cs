using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class BitImpactMain : ContentPage
    {
        public DrillingUnits units { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartPoint { get; set; }
        public bool fitDataToPointPressed { get; set; }

        App app = (App)Application.Current;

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
            // The nozzle list stores its total in app._TFABitImpact; OnAppearing shows it.
            await RunIsBusyTaskAsync(() => Navigation.PushAsync(new BitImpactTFAInput()));
        }

        void OnFlowEntryChanged(object sender, EventArgs e)
        {
            app._flowRateBitImpact = Convert.ToDouble(FlowEntryTextBox.Value);
            ComputeBitImpactForce();
        }

        void OnMWEntryChanged(object sender, EventArgs e)
        {
            app._MWBitImpact = Convert.ToDouble(MWEntryTextBox.Value);
            ComputeBitImpactForce();
        }

        void OnTFAEntryChanged(object sender, EventArgs e)
        {
            app._TFABitImpact = Convert.ToDouble(TFAEntryTextBox.Value);
            ComputeBitImpactForce();
        }

        /// <summary>
        /// Clears the inputs kept on app, the entries, the result, the nozzle list and the chart.
        /// </summary>
        void OnTapDeleteBin(object sender, EventArgs e)
        {
            app._flowRateBitImpact = 0;
            app._MWBitImpact = 0;
            app._TFABitImpact = 0;

            FlowEntryTextBox.Value = 0;
            MWEntryTextBox.Value = 0;
            TFAEntryTextBox.Value = 0;
            PressureDropLabel.Text = "0";

            app.nozzleDBListImpact.Clear();

            chartData.ImpactForceResults.Clear();
            chartPoint.ImpactForceResults.Clear();
        }

        /// <summary>
        /// Jet impact force from a flow and a TFA in the user's units, with the mud weight kept on
        /// app: Fj = MW q vn / 1932 in lbf from ppg, gpm and ft/s, where vn = q / (3.117 A) as on the
        /// nozzle velocity page.
        /// </summary>
        double ImpactForce(double flow, double tfa)
        {
            double flowRate = flow * units.FlowRateToImperial[units.FlowRateUnit];
            double velocity = flowRate / (3.117 * (tfa * units.AreaToImperial[units.AreaUnit]));
            double mudWeight = app._MWBitImpact * units.MudWeightToImperial[units.MudWeightUnit];

            return mudWeight * flowRate * velocity / 1932 / units.ImpactToImperial[units.ImpactUnit];
        }

        /// <summary>
        /// Skips the computation while any input is zero, so the result keeps its last value.
        /// </summary>
        void ComputeBitImpactForce()
        {
            if (app._flowRateBitImpact != 0 && app._MWBitImpact != 0 && app._TFABitImpact != 0)
            {
                chartPoint.ImpactForceResults.Clear();
                double impactForce = ImpactForce(app._flowRateBitImpact, app._TFABitImpact);

                PressureDropLabel.Text = Math.Round(impactForce, 2).ToString();
                chartPoint.ImpactForceResults.Add(new DataPoint(app._flowRateBitImpact, impactForce, app._TFABitImpact));
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The values on app may have changed on the nozzle list page.
            FlowEntryTextBox.Value = Math.Round(app._flowRateBitImpact, 3);
            MWEntryTextBox.Value = Math.Round(app._MWBitImpact, 3);
            TFAEntryTextBox.Value = Math.Round(app._TFABitImpact, 3);

            ComputeBitImpactForce();
        }

        void OnClickedFitDataToPoint(object sender, EventArgs e)
        {
            // One fit per visit to the chart tab: tab 0 rebuilds the data and enables the button.
            if (fitDataToPointPressed)
                return;

            fitDataToPointPressed = true;
            FitDataButton.IsEnabled = false;

            BitChart.FitDataToPoint(chartData.ImpactForceResults, app._flowRateBitImpact, app._TFABitImpact, ImpactForce);
            if (chartData.ImpactForceResults.Count > 0)
            {
                chartSettings.intervalTicksImpact = BitChart.IntervalTicks(chartData.ImpactForceResults[0].YAxis);
                chartSettings.minimumTicksFlow = Math.Floor(chartData.ImpactForceResults[0].XAxis);
            }
        }

        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            if (e.Index == 0)
            {
                chartData.ImpactForceResults.Clear();
                chartSettings.intervalTicksImpact = new ChartSettings().intervalTicksImpact;
                chartSettings.minimumTicksFlow = 0;
                fitDataToPointPressed = false;
                FitDataButton.IsEnabled = true;
            }

            if (e.Index == 1 && app._flowRateBitImpact != 0 && app._MWBitImpact != 0 && app._TFABitImpact != 0)
            {
                BitChart.ComputePlotResults(chartData.ImpactForceResults, chartSettings.maximumTicksFlow, units.AreaToImperial[units.AreaUnit], ImpactForce);
            }
        }
    }
}
