/*
 * Code-behind for a page that computes equivalent circulating density (ECD) from drill-pipe, hole,
 * casing and mud entries. When the page appears or an entry is completed, ValidateInputs checks
 * the entries against each other and marks bad fields red. If every check passes,
 * SolutionEvaluation calls MainCalculation. MainCalculation converts the entries through the
 * shared DrillingUnits factors, stores the raw entries on the App object so OnAppearing can
 * restore them, and adds the annular friction loss to the mud weight. The annular chain runs
 * velocity, apparent viscosity, Reynolds number, a laminar or turbulent friction factor, and then
 * a pressure-loss gradient.
 */
using Syncfusion.SfChart.XForms;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HydraulicsECDBP : ContentPage
    {
        /// <summary>
        /// The running App instance, shared across pages; it holds the unit selection and the saved
        /// hydraulic entries this page reads and writes.
        /// </summary>
        App app = (App)Xamarin.Forms.Application.Current;
        /// <summary>
        /// A plain auto-property with no change notification, used only as the re-entry guard in
        /// RunIsBusyTaskAsync.
        /// </summary>
        public bool IsBusy { get; set; }
        public DrillingUnits units { get; set; }
        /// <summary>
        /// Chart containers; OnTapDeleteBin clears AnnPressurePipeBPResults on chartData.
        /// </summary>
        public ChartData chartData { get; set; }
        public ChartData chartDataTemp { get; set; }
        public ChartData chartPoint { get; set; }
        /// <summary>
        /// Picker and chart settings objects created for XAML binding through BindingContext.
        /// </summary>
        public HoleSizePickerSettings holeSizePickerSettings { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }

        public HydraulicsECDBP()
        {
            InitializeComponent();
            // Gives each EMWSeries point a visible label built from the template that
            // CreateChartLabelTemplate returns.
            EMWSeries.DataMarker = new ChartDataMarker { ShowLabel = true, LabelTemplate = CreateChartLabelTemplate() };
            units = new DrillingUnits();
            holeSizePickerSettings = new HoleSizePickerSettings();
            flowPickerSettings = new FlowPickerSettings();
            mwPickerSettings = new MWPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();
            // Replaces the fresh instance with the app-wide DrillingUnits, so unit choices made
            // elsewhere drive every conversion factor on this page.
            units = app.drillingUnits;
            chartDataTemp = new ChartData();
            chartData = new ChartData();
            chartPoint = new ChartData();
            // Binding to the page itself lets the XAML reach the public settings and chart
            // properties above.
            BindingContext = this;
        }

        /// <summary>
        /// Runs the task only if no other guarded task is running; a second tap while navigating
        /// returns immediately instead of stacking a second PopAsync.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            if (IsBusy)
                return;
            IsBusy = true;
            try
            {
                await awaitableTask();
            }
            finally
            {
                // In finally so the flag is cleared even when the task throws; otherwise the guard
                // would block every later call.
                IsBusy = false;
            }
        }
        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(async () =>
            {
                await _BackArrow();
            });
        }

        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Recomputes after an entry's value is completed: invalid input shows "0" rather than a
        /// result built from inconsistent geometry.
        /// </summary>
        void Handle_ValueCompleted(object sender, System.EventArgs args)
        {
            if (ValidateInputs() == true)
            {
                SolutionEvaluation();
            }
            else
            {
                PressureDropTextBox.Text = ("0");
            }
        }


        private bool ValidateInputs()
        {
            // Converts the diameter and depth entries to the imperial units used by the checks, so
            // the comparisons hold whatever units are selected.
            double depthToImperial = units.DepthToImperial[units.DepthUnit];
            double lengthToImperialInch = units.LengthToImperialInch[units.LengthUnit];
            double holesizeToImperial = units.HoleSizeToImperial[units.HoleSizeUnit];
            double pressureToImperial = units.PressureToImperial[units.PressureUnit];
            double mudWeightToImperial = units.MudWeightToImperial[units.MudWeightUnit];
            double pipeODinch = Convert.ToDouble(PipeODEntryTextBox.Value) * holesizeToImperial;
            double pipeIDinch = Convert.ToDouble(PipeIDEntryTextBox.Value) * holesizeToImperial;
            double drillPipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthToImperial;
            double holeIDinch = Convert.ToDouble(HoleIDEntryTextBox.Value) * holesizeToImperial;
            double holeDepth = Convert.ToDouble(HoleDepthEntryTextBox.Value) * depthToImperial;
            double csgDepth = Convert.ToDouble(CsgDepthEntryTextBox.Value) * depthToImperial;
            double csgIDinch = Convert.ToDouble(CasingIDEntryTextBox.Value) * holesizeToImperial;
            double mdGrPCFT = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightToImperial;
            double pvCPAT = Convert.ToDouble(PVEntryTextBox.Value);
            double ypCPAT = Convert.ToDouble(YPEntryTextBox.Value);
            double flowRateGPMT = Convert.ToDouble(FlowEntryTextBox.Value);

            // Starts as true and is only ever set to false, so one failing check fails the whole
            // validation. Every check still runs so every field's colour is refreshed.
            Boolean status = true;
            // A zero entry counts as not yet filled in, so the relative diameter checks run only
            // once pipe OD, pipe ID and hole ID are all present.
            if (pipeODinch != 0 && pipeIDinch != 0 && holeIDinch != 0)
            {
                if (csgIDinch != 0)
                {
                    // With casing, the pipe OD must fit inside both the casing and the hole and
                    // exceed the pipe ID; for example, OD 5, ID 4.276, hole 8.5 and casing 8.835
                    // pass.
                    if (!(pipeODinch < csgIDinch && pipeODinch < holeIDinch && pipeODinch > pipeIDinch))
                    {
                        PipeODEntryTextBox.TextColor = Color.Red;
                        status = false;
                    }
                    else
                    {
                        PipeODEntryTextBox.TextColor = Color.Black;
                    }
                }
                else if (!(pipeODinch < holeIDinch && pipeODinch > pipeIDinch))
                {
                    PipeODEntryTextBox.TextColor = Color.Red;
                    status = false;
                }
                else
                {
                    PipeODEntryTextBox.TextColor = Color.Black;
                }
                if (csgIDinch != 0)
                {
                    // Black only when the pipe ID is below the casing ID, the pipe OD and the hole
                    // ID; any one of them being equal or larger marks it red.
                    if (!(pipeIDinch >= csgIDinch || pipeIDinch >= pipeODinch || pipeIDinch >= holeIDinch))
                    {
                        PipeIDEntryTextBox.TextColor = Color.Black;
                    }
                    else
                    {
                        PipeIDEntryTextBox.TextColor = Color.Red;
                        status = false;
                    }
                }
                else if (!(pipeIDinch >= pipeODinch || pipeIDinch >= holeIDinch))
                {
                    PipeIDEntryTextBox.TextColor = Color.Black;
                }
                else
                {
                    PipeIDEntryTextBox.TextColor = Color.Red;
                    status = false;
                }
            }
            if (csgIDinch != 0)
            {
                // With casing present, the open hole must be narrower than the casing and wider
                // than both pipe diameters.
                if (!(holeIDinch < csgIDinch && holeIDinch > pipeODinch && holeIDinch > pipeIDinch))
                {
                    HoleIDEntryTextBox.TextColor = Color.Red;
                    status = false;
                }
                else
                {
                    HoleIDEntryTextBox.TextColor = Color.Black;
                }
            }
            else if (!(holeIDinch > pipeODinch && holeIDinch > pipeIDinch))
            {
                HoleIDEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else
            {
                HoleIDEntryTextBox.TextColor = Color.Black;
            }

            if (csgIDinch != 0)
            {
                if (!(csgIDinch > holeIDinch && pipeIDinch < csgIDinch && pipeODinch < csgIDinch))
                {
                    CasingIDEntryTextBox.TextColor = Color.Red;
                    status = false;
                }
                else
                {
                    CasingIDEntryTextBox.TextColor = Color.Black;
                }
            }
            else
            {
                CasingIDEntryTextBox.TextColor = Color.Black;
            }
            // The pipe string cannot extend past the bottom of the hole; equal lengths are
            // allowed.
            if (drillPipeLength <= holeDepth)
            {
                PipeLengthEntryTextBox.TextColor = Color.Black;
            }
            else
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            // A casing depth of zero means no casing, so only the pipe-length comparison applies
            // to the hole depth.
            if (csgDepth != 0)
            {
                if (csgDepth <= holeDepth && holeDepth >= drillPipeLength)
                {
                    HoleDepthEntryTextBox.TextColor = Color.Black;
                }
                else
                {
                    HoleDepthEntryTextBox.TextColor = Color.Red;
                    status = false;
                }
            }
            else if (holeDepth >= drillPipeLength)
            {
                HoleDepthEntryTextBox.TextColor = Color.Black;
            }
            else
            {
                HoleDepthEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            if (csgDepth != 0)
            {
                if (csgDepth <= holeDepth)
                {
                    CsgDepthEntryTextBox.TextColor = Color.Black;
                }
                else
                {
                    CsgDepthEntryTextBox.TextColor = Color.Red;
                    status = false;
                }
            }
            else
            {
                CsgDepthEntryTextBox.TextColor = Color.Black;
            }
            // Casing depth and casing ID must be given together. Either one without the other
            // marks the missing one red and overrides the colour chosen above.
            if (csgDepth != 0 && csgIDinch == 0)
            {
                CasingIDEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else if (csgDepth == 0 && csgIDinch == 0)
            {
                CasingIDEntryTextBox.TextColor = Color.Black;
            }
            if (csgIDinch != 0 && csgDepth == 0)
            {
                CsgDepthEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else if (csgIDinch == 0 && csgDepth == 0)
            {
                CsgDepthEntryTextBox.TextColor = Color.Black;
            }
            // These zero checks come after the relational checks, so a blank required field turns
            // red even if an earlier branch painted it black.
            if (pipeODinch == 0)
            {
                PipeODEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            if (pipeIDinch == 0)
            {
                PipeIDEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            if (drillPipeLength == 0)
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            if (holeIDinch == 0)
            {
                HoleIDEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            if (mdGrPCFT == 0)
            {
                MWDensityEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else
            {
                MWDensityEntryTextBox.TextColor = Color.Black;
            }
            if (pvCPAT == 0)
            {
                PVEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else
            {
                PVEntryTextBox.TextColor = Color.Black;
            }
            if (ypCPAT == 0)
            {
                YPEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else
            {
                YPEntryTextBox.TextColor = Color.Black;
            }
            if (drillPipeLength == 0)
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            if (holeDepth == 0)
            {
                HoleDepthEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            // Zero flow would divide by zero in the apparent-viscosity step, so it is rejected
            // here.
            if (flowRateGPMT == 0)
            {
                FlowEntryTextBox.TextColor = Color.Red;
                status = false;
            }
            else
            {
                FlowEntryTextBox.TextColor = Color.Black;
            }

            //Restrict HoleID
            if (csgIDinch != 0 || csgDepth != 0)
            {
                HoleIDRadial.IsEnabled = false;
            }
            else
            {
                HoleIDRadial.IsEnabled = true;
            }

            // Callers only compute when this is true; the red and black colours have already been
            // applied either way.
            return status;
        }

        private void SolutionEvaluation()
        {
            // Formats the ECD with three decimals, so 10.3144 is shown as "10.314".
            PressureDropTextBox.Text = MainCalculation().ToString("F3");
        }

        private double MainCalculation()
        {
            // Factors are read at calculation time, so a unit change takes effect on the next
            // recompute without rebuilding the page.
            double depthToImperial = units.DepthToImperial[units.DepthUnit];
            double lengthToImperialInch = units.LengthToImperialInch[units.LengthUnit];
            double flowRateToImperial = units.FlowRateToImperial[units.FlowRateUnit];
            double pressureToImperial = units.PressureToImperial[units.PressureUnit];
            double mudWeightToImperial = units.MudWeightToImperial[units.MudWeightUnit];
            double holesizeToImperial = units.HoleSizeToImperial[units.HoleSizeUnit];

            double holeDepthFT = Convert.ToDouble(HoleDepthEntryTextBox.Value);
            double holeIDinch = Convert.ToDouble(HoleIDEntryTextBox.Value) * holesizeToImperial;
            double csgDepthFT = Convert.ToDouble(CsgDepthEntryTextBox.Value) * depthToImperial;
            double csgIDinch = Convert.ToDouble(CasingIDEntryTextBox.Value) * holesizeToImperial;
            double drillPipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthToImperial;
            double pipeIDinch = Convert.ToDouble(PipeIDEntryTextBox.Value);
            double pipeODinch = Convert.ToDouble(PipeODEntryTextBox.Value) * holesizeToImperial;
            double flowRateGPMT = Convert.ToDouble(FlowEntryTextBox.Value) * flowRateToImperial;
            double mdGrPCFT = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightToImperial;
            double pvCPAT = Convert.ToDouble(PVEntryTextBox.Value);
            double ypCPAT = Convert.ToDouble(YPEntryTextBox.Value);

            //Save to AppProperties
            app.HydraulicPipeOD = Convert.ToDouble(PipeODEntryTextBox.Value);
            app.HydraulicPipeID = Convert.ToDouble(PipeIDEntryTextBox.Value);
            app.HydraulicPipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value);
            app.HydraulicHoleDepth = Convert.ToDouble(HoleDepthEntryTextBox.Value);
            app.HydraulicHoleID = Convert.ToDouble(HoleIDEntryTextBox.Value);
            app.HydraulicCasingDepth = Convert.ToDouble(CsgDepthEntryTextBox.Value);
            app.HydraulicCasingID = Convert.ToDouble(CasingIDEntryTextBox.Value);
            app.HydraulicMudWeight = Convert.ToDouble(MWDensityEntryTextBox.Value);
            app.HydraulicPV = Convert.ToDouble(PVEntryTextBox.Value);
            app.HydraulicYP = Convert.ToDouble(YPEntryTextBox.Value);
            app.HydraulicFlowRate = Convert.ToDouble(FlowEntryTextBox.Value);

            double equivalentMudWeight = 0;
            double conversionFactor = 0.051975;
            // Chooses the annulus path. With no casing, the full pipe length runs in open hole.
            // With pipe inside casing, it runs in the casing annulus. Deeper pipe splits into a
            // cased section and an open-hole section.
            if (csgDepthFT == 0)
            {
                // Gradient × length gives the friction loss. Dividing by conversionFactor and by
                // length and adding mud weight gives ECD. Example: gradient 0.01632 over 10000
                // gives 163.2, /0.051975 ≈ 3140, /10000 ≈ 0.314, plus 10 gives 10.314.
                equivalentMudWeight = drillPipeLength * calculateAnnularPressureDrop(flowRateGPMT, holeIDinch, pipeODinch,
                    mdGrPCFT, pvCPAT, ypCPAT, drillPipeLength) / conversionFactor / drillPipeLength + mdGrPCFT;
            }
            else if (drillPipeLength <= csgDepthFT && csgDepthFT != 0)
            {
                equivalentMudWeight = drillPipeLength * calculateAnnularPressureDrop(flowRateGPMT, csgIDinch, pipeODinch, mdGrPCFT,
                    pvCPAT, ypCPAT, drillPipeLength) / conversionFactor / drillPipeLength + mdGrPCFT;
            }
            else if (drillPipeLength > csgDepthFT && csgDepthFT != 0)
            {
                // Each section's gradient is weighted by its own length, and the summed loss is
                // divided by the total pipe length.
                equivalentMudWeight = (csgDepthFT * calculateAnnularPressureDrop(flowRateGPMT, csgIDinch, pipeODinch, mdGrPCFT,
                     pvCPAT, ypCPAT, csgDepthFT) + (drillPipeLength - csgDepthFT) * calculateAnnularPressureDrop(flowRateGPMT,
                     holeIDinch, pipeODinch, mdGrPCFT, pvCPAT, ypCPAT, drillPipeLength - csgDepthFT)) / conversionFactor / drillPipeLength + mdGrPCFT;
            }
            // Converts the ECD back from imperial to the user's selected mud-weight unit.
            return equivalentMudWeight / mudWeightToImperial;
        }
        /// <summary>
        /// Returns a pressure-loss gradient per unit length; callers multiply by the section
        /// length. The friction model switches at a Reynolds number of 2100.
        /// </summary>
        private double calculateAnnularPressureDrop(double flowRate, double holeID, double drillPipeOD, double fluidDensity,
            double fluidViscosity, double fluidShear, double pipeLength)
        {
            double fluidVelocity = 0;
            fluidVelocity = AnnularFluidVelocity(flowRate, holeID, drillPipeOD);
            double apparentNewtonianViscosity = AnnularEquivalentNewtViscosity(fluidShear, holeID, drillPipeOD, fluidViscosity, fluidVelocity);
            double Nra = AnnularReynoldsNumber(holeID, drillPipeOD, fluidVelocity, fluidDensity, apparentNewtonianViscosity);
            double fanningFriction = 0;
            if (Nra < 2100)
            {
                fanningFriction = AnnularFanningFrictionLaminar(Nra);
            }
            else
            {
                fanningFriction = AnnularFanningFrictionTurbulent(Nra);
            }
            return AnnularPressureLossGrad(fanningFriction, fluidVelocity, fluidDensity, holeID, drillPipeOD);
        }
        private double AnnularEquivalentNewtViscosity(double fluidShear, double holeID, double drillPipeOD, double fluidViscosity, double fluidVelocity)
        {
            // Adds a yield-point term to the plastic viscosity. Example: PV 20, YP 10, gap 3.5 and
            // velocity 3.458 give 20 + 175/3.458 ≈ 70.6.
            return fluidViscosity + (5 * fluidShear * (holeID - drillPipeOD)) / fluidVelocity;
        }
        private double AnnularFluidVelocity(double flowRate, double holeID, double drillPipeOD)
        {
            // Flow divided by annular area. Example: flow 400, hole 8.5, OD 5 gives 72.25 − 25 =
            // 47.25, ×2.448 = 115.668, and 400/115.668 ≈ 3.458.
            return flowRate / (2.448 * (holeID * holeID - drillPipeOD * drillPipeOD));
        }
        private double AnnularReynoldsNumber(double holeID, double drillPipeOD, double fluidVelocity, double fluidDensity, double apparentNewtonianViscosity)
        {
            // Example: 757 × 3.5 × 3.458 × 10 / 70.6 ≈ 1298, below 2100, so the laminar factor is
            // used.
            return (757 * (holeID - drillPipeOD) * fluidVelocity * fluidDensity) / apparentNewtonianViscosity;
        }
        private double AnnularFanningFrictionLaminar(double Nra)
        {
            // Example: a Reynolds number of 1298 gives 16/1298 ≈ 0.01233.
            return 16 / Nra;
        }
        private double AnnularFanningFrictionTurbulent(double Nra)
        {
            // The friction factor falls with the fourth root of the Reynolds number; 10000 gives
            // 0.0791/10 = 0.00791.
            return 0.0791 / Math.Pow(Nra, 1.0 / 4.0);
        }
        private double AnnularPressureLossGrad(double fanningFriction, double fluidVelocity, double fluidDensity, double holeID, double drillPipeOD)
        {
            double unitConFacV = 25.81;
            // Example: 0.01233 × 3.458² × 10 / (25.81 × 3.5) ≈ 1.4744/90.335 ≈ 0.01632 per unit
            // length.
            return fanningFriction * fluidVelocity * fluidVelocity * fluidDensity / (unitConFacV * (holeID - drillPipeOD));
        }

        /// <summary>
        /// Resets every entry to zero and clears the plotted results. OnAppearing will not restore
        /// the old values until a new calculation saves them to the App object.
        /// </summary>
        private void OnTapDeleteBin(object sender, EventArgs e)
        {
            PipeODEntryTextBox.Value = 0;
            PipeIDEntryTextBox.Value = 0;
            PipeLengthEntryTextBox.Value = 0;
            HoleDepthEntryTextBox.Value = 0;
            HoleIDEntryTextBox.Value = 0;
            HoleDepthEntryTextBox.Value = 0;
            CsgDepthEntryTextBox.Value = 0;
            CasingIDEntryTextBox.Value = 0;
            FlowEntryTextBox.Value = 0;
            MWDensityEntryTextBox.Value = 0;
            PVEntryTextBox.Value = 0;
            YPEntryTextBox.Value = 0;
            PressureDropTextBox.Text = "0";
            this.chartData.AnnPressurePipeBPResults.Clear();
        }

        /// <summary>
        /// Restores the last saved entries, rounded to three decimals, then validates and computes
        /// just as Handle_ValueCompleted does. Returning to the page therefore shows a current
        /// result.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            PipeODEntryTextBox.Value = Math.Round(app.HydraulicPipeOD, 3);
            PipeIDEntryTextBox.Value = Math.Round(app.HydraulicPipeID, 3);
            PipeLengthEntryTextBox.Value = Math.Round(app.HydraulicPipeLength, 3);
            HoleDepthEntryTextBox.Value = Math.Round(app.HydraulicHoleDepth, 3);
            HoleIDEntryTextBox.Value = Math.Round(app.HydraulicHoleID, 3);
            CsgDepthEntryTextBox.Value = Math.Round(app.HydraulicCasingDepth, 3);
            CasingIDEntryTextBox.Value = Math.Round(app.HydraulicCasingID, 3);
            MWDensityEntryTextBox.Value = Math.Round(app.HydraulicMudWeight, 3);
            PVEntryTextBox.Value = Math.Round(app.HydraulicPV, 3);
            YPEntryTextBox.Value = Math.Round(app.HydraulicYP, 3);
            FlowEntryTextBox.Value = Math.Round(app.HydraulicFlowRate, 3);

            if (ValidateInputs() == true)
            {
                SolutionEvaluation();
            }
            else
            {
                PressureDropTextBox.Text = ("0");
            }
        }

    }
}
