using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class BitImpactMain
    {
        protected override double Flow => app._flowRateBitImpact;
        protected override double TFA => app._TFABitImpact;
        protected override bool InputsSet => app._flowRateBitImpact != 0 && app._MWBitImpact != 0 && app._TFABitImpact != 0;
        protected override ObservableCollection<DataPoint> Results(ChartData data) => data.ImpactForceResults;
        protected override double IntervalTicks { get => chartSettings.intervalTicksImpact; set => chartSettings.intervalTicksImpact = value; }
        protected override Label ResultLabel => PressureDropLabel;
        protected override Button FitButton => FitDataButton;
        protected override Page NozzleInput() => new BitImpactTFAInput();

        /// <summary>
        /// Jet impact force, with the mud weight kept on app: Fj = MW q vn / 1932 in lbf from ppg,
        /// gpm and ft/s, where vn = q / (3.117 A) as on the nozzle velocity page.
        /// </summary>
        protected override double Result(double flowRate, double area)
        {
            double velocity = flowRate / (3.117 * area);
            double mudWeight = app._MWBitImpact * units.MudWeightToImperial[units.MudWeightUnit];

            return mudWeight * flowRate * velocity / 1932 / units.ImpactToImperial[units.ImpactUnit];
        }

        void OnFlowEntryChanged(object sender, EventArgs e)
        {
            app._flowRateBitImpact = Convert.ToDouble(FlowEntryTextBox.Value);
            ComputeResult();
        }

        void OnMWEntryChanged(object sender, EventArgs e)
        {
            app._MWBitImpact = Convert.ToDouble(MWEntryTextBox.Value);
            ComputeResult();
        }

        void OnTFAEntryChanged(object sender, EventArgs e)
        {
            app._TFABitImpact = Convert.ToDouble(TFAEntryTextBox.Value);
            ComputeResult();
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

            app.nozzleDBListImpact.Clear();
            ClearResult();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The values on app may have changed on the nozzle list page.
            FlowEntryTextBox.Value = Math.Round(app._flowRateBitImpact, 3);
            MWEntryTextBox.Value = Math.Round(app._MWBitImpact, 3);
            TFAEntryTextBox.Value = Math.Round(app._TFABitImpact, 3);

            ComputeResult();
        }
    }
}
