/*
 * Declares the pressure loss page's controls and chart series and its two chart tooltips. The
 * overrides tie BitHydraulicsPage to three app values, the pressure drop nozzle list, the
 * PressureDropResults list and interval, and the loss formula from BitPressureLoss.
 */
using System;
using System.Collections.ObjectModel;
using Syncfusion.SfChart.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace DordaVel
{
    public partial class BitPressureDropMainPage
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

        public BitPressureDropMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chart tooltips: flow and pressure loss, and flow and TFA.
        /// </summary>
        private sealed class PressureDropTooltipTemplate
        {
            internal object[] parentValues;
            internal BitPressureDropMainPage root;

            /// <summary>
            /// Each tooltip names a caption and a DataPoint property. YAxis holds the loss and
            /// YYAxis the TFA, as ComputeResult and the chart fill store them.
            /// </summary>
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

        protected override double Flow => app._flowRateBitPressureDrop;
        protected override double TFA => app._TFABitPressureDrop;
        protected override (SfNumericTextBox entry, Func<double> get, Action<double> set)[] Inputs => new (SfNumericTextBox, Func<double>, Action<double>)[]
        {
            (FlowEntryTextBox, () => app._flowRateBitPressureDrop, value => app._flowRateBitPressureDrop = value),
            (MWEntryTextBox, () => app._MWBitPressureDrop, value => app._MWBitPressureDrop = value),
            (TFAEntryTextBox, () => app._TFABitPressureDrop, value => app._TFABitPressureDrop = value),
        };
        /// <summary>
        /// This same list goes to the nozzle input page, so nozzles entered there are what the
        /// delete bin's NozzleList.Clear empties.
        /// </summary>
        protected override ObservableCollection<NozzleDB> NozzleList => app.nozzleDBListPressureDrop;
        protected override ObservableCollection<DataPoint> Results(ChartData data) => data.PressureDropResults;
        protected override double IntervalTicks { get => chartSettings.intervalTicksPressureDrop; set => chartSettings.intervalTicksPressureDrop = value; }
        protected override Label ResultLabel => PressureDropLabel;
        protected override Button FitButton => FitDataButton;
        // The impact page's nozzle input on this page's own list.
        protected override Page NozzleInput() => new BitImpactTFAInput(app.nozzleDBListPressureDrop, tfa => app._TFABitPressureDrop = tfa);

        /// <summary>
        /// Bit pressure loss, with the mud weight kept on app.
        /// </summary>
        protected override double Result(double flowRate, double area)
        {
            // Only mud weight is converted here; flow and area come from UserResult already in gpm
            // and in^2.
            double mudWeight = app._MWBitPressureDrop * units.MudWeightToImperial[units.MudWeightUnit];

            // Example with 10 ppg, 400 gpm and 0.5 in^2: 10 × 160000 / (10858 × 0.25) = 589.4 psi,
            // before dividing by the chosen pressure unit's factor.
            return BitPressureLoss(mudWeight, flowRate, area) / units.PressureToImperial[units.PressureUnit];
        }

        /// <summary>
        /// All three handlers forward to OnEntryChanged, which finds the Inputs row whose entry is
        /// the sender, so one method serves every entry.
        /// </summary>
        void OnFlowEntryChanged(object sender, EventArgs e) => OnEntryChanged(sender, e);
        void OnMWEntryChanged(object sender, EventArgs e) => OnEntryChanged(sender, e);
        void OnTFAEntryChanged(object sender, EventArgs e) => OnEntryChanged(sender, e);
    }
}
