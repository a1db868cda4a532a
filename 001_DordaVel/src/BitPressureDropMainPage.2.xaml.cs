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
        protected override bool InputsSet => app._flowRateBitPressureDrop != 0 && app._MWBitPressureDrop != 0 && app._TFABitPressureDrop != 0;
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
            double mudWeight = app._MWBitPressureDrop * units.MudWeightToImperial[units.MudWeightUnit];

            return BitPressureLoss(mudWeight, flowRate, area) / units.PressureToImperial[units.PressureUnit];
        }

        void OnFowEntryChanged(object sender, EventArgs e)
        {
            app._flowRateBitPressureDrop = Convert.ToDouble(FlowEntryTextBox.Value);
            ComputeResult();
        }

        void OnFowMWEntryChanged(object sender, EventArgs e)
        {
            app._MWBitPressureDrop = Convert.ToDouble(MWEntryTextBox.Value);
            ComputeResult();
        }

        void OnTFAEntryChanged(object sender, EventArgs e)
        {
            app._TFABitPressureDrop = Convert.ToDouble(TFAEntryTextBox.Value);
            ComputeResult();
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

            app.nozzleDBListPressureDrop.Clear();
            ClearResult();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The values on app may have changed on the nozzle list page.
            FlowEntryTextBox.Value = Math.Round(app._flowRateBitPressureDrop, 3);
            MWEntryTextBox.Value = Math.Round(app._MWBitPressureDrop, 3);
            TFAEntryTextBox.Value = Math.Round(app._TFABitPressureDrop, 3);

            ComputeResult();
        }
    }
}
