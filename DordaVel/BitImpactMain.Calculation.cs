/*
 * Supplies BitHydraulicsPage with the impact force page's parts: three app values, the impact
 * nozzle list, the ImpactForceResults list and axis interval, and the force formula. The three
 * entry handlers all forward to OnEntryChanged.
 */
using System;
using System.Collections.ObjectModel;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class BitImpactMain
    {
        protected override double Flow => app._flowRateBitImpact;
        protected override double TFA => app._TFABitImpact;
        protected override (SfNumericTextBox entry, Func<double> get, Action<double> set)[] Inputs => new (SfNumericTextBox, Func<double>, Action<double>)[]
        {
            (FlowEntryTextBox, () => app._flowRateBitImpact, value => app._flowRateBitImpact = value),
            (MWEntryTextBox, () => app._MWBitImpact, value => app._MWBitImpact = value),
            (TFAEntryTextBox, () => app._TFABitImpact, value => app._TFABitImpact = value),
        };
        protected override ObservableCollection<NozzleDB> NozzleList => app.nozzleDBListImpact;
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
            // This is nozzle velocity in ft/s from gpm and in^2; dividing by 3.117 is the same as
            // multiplying by about 0.3208.
            double velocity = flowRate / (3.117 * area);
            double mudWeight = app._MWBitImpact * units.MudWeightToImperial[units.MudWeightUnit];

            // Example with 10 ppg, 400 gpm and 0.5 in^2: v = 400 / 1.5585 = 256.7 ft/s, and 10 ×
            // 400 × 256.7 / 1932 = 531.4 lbf. That is then divided by the chosen impact unit's
            // factor.
            return mudWeight * flowRate * velocity / 1932 / units.ImpactToImperial[units.ImpactUnit];
        }

        void OnFlowEntryChanged(object sender, EventArgs e) => OnEntryChanged(sender, e);
        void OnMWEntryChanged(object sender, EventArgs e) => OnEntryChanged(sender, e);
        void OnTFAEntryChanged(object sender, EventArgs e) => OnEntryChanged(sender, e);
    }
}
