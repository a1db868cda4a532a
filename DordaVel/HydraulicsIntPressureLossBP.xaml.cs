/*
 * Shows a pressure result for drilling fluid pumped down a pipe and back up the annulus, computed
 * from pipe, hole, casing, mud and flow entries. The flow is the same whether a value is completed
 * or the page appears: ValidateInputs colours each field red or black, and only when every check
 * passes does SolutionEvaluation run MainCalculation. MainCalculation converts the entries to
 * imperial units, stores the raw entries on the shared App object, and adds hydrostatic and
 * friction terms. The friction terms use Bingham plastic relations built from PV and YP. Annular
 * losses are summed by HydraulicsECDBP.AnnularLossToDepth, and OnAppearing reloads the stored App
 * values so that entries carry over between pages.
 */
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using System;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Syncfusion.XForms.TabView;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HydraulicsIntPressureLossBP : ContentPage
    {
        /// <summary>
        /// Shared application object that holds the unit settings and the Hydraulic* values written
        /// by MainCalculation and read back in OnAppearing.
        /// </summary>
        App app = (App)Application.Current;
        /// <summary>
        /// The constructor replaces this with app.drillingUnits, so every conversion in this page
        /// uses the app-wide unit choices through its ...ToImperial lookups keyed by the current
        /// unit.
        /// </summary>
        public DrillingUnits units { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartDataTemp { get; set; }
        public ChartData chartPoint { get; set; }
        public HoleSizePickerSettings holeSizePickerSettings { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }
        // Set by the annular-loss twin (HydraulicsAnnPressureLossBP): the page then shows the
        // annular loss alone.
        protected bool annularLossOnly { get; set; }

        /// <summary>
        /// The tooltip templates are attached right after InitializeComponent, because the series
        /// objects only exist once the XAML has been loaded.
        /// </summary>
        public HydraulicsIntPressureLossBP()
        {
            InitializeComponent();
            PressureSeries.TooltipTemplate = CreatePressureLossTemplate();
            HydrostaticSeries.TooltipTemplate = CreateHydrostaticTemplate();

            units = new DrillingUnits();
            holeSizePickerSettings = new HoleSizePickerSettings();
            flowPickerSettings = new FlowPickerSettings();
            mwPickerSettings = new MWPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();

            // Overwrites the DrillingUnits created a few lines above, so that instance is never
            // used for any conversion.
            units = app.drillingUnits;
            chartDataTemp = new ChartData();
            chartData = new ChartData();
            chartPoint = new ChartData();

            // Points XAML bindings at this page's own properties (units, picker and chart
            // settings), so these must be assigned before this line.
            BindingContext = this;
        }

        /// <summary>
        /// Method run in background process (Async) calling the corresponding page
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // Guard against re-entry: while one task is running, a second call such as a double
            // tap returns at once without awaiting anything.
            if (this.IsBusy)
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
                // Resetting IsBusy in finally clears the guard even when the awaited task throws;
                // without it the page would ignore every later tap.
                IsBusy = false;
            }
        }

        // Clic event return arrow
        private async void OnTapBackArrow(object sender, System.EventArgs args)
        {
            // Goes through the busy guard so that repeated taps while PopAsync is in progress
            // cannot pop more than one page.
            await RunIsBusyTaskAsync(_BackArrow);
        }

        async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        // Value completed event
        private void Handle_ValueCompleted(object sender, System.EventArgs args)
        {
            // Invalid input never reaches MainCalculation: the result shows "0", and the App
            // values stay as they were last saved.
            if (ValidateInputs() == true)
            { SolutionEvaluation(); }
            else
            { PressureDropTextBox.Text = "0"; };
        }

        // Validate inputs
        private bool ValidateInputs()
        {
            // The ...FromUser values are multipliers from the current unit to imperial; each entry
            // is scaled by one of them so that all comparisons below are made in the same units.
            double depthFromUser = 0;
            double lengthFromUser = 0;
            double holeSizeFromUser = 0;
            double pressureFromUser = 0;
            double mudWeightFromUser = 0;

            // Set current units
            depthFromUser = units.DepthToImperial[units.DepthUnit];
            lengthFromUser = units.LengthToImperialInch[units.LengthUnit];
            holeSizeFromUser = units.HoleSizeToImperial[units.HoleSizeUnit];
            pressureFromUser = units.PressureToImperial[units.PressureUnit];
            mudWeightFromUser = units.MudWeightToImperial[units.MudWeightUnit];

            // Value control of input fields
            double pipeODEntry = Convert.ToDouble(PipeODEntryTextBox.Value) * holeSizeFromUser;
            // All four diameters use the same hole-size factor, so the diameter comparisons give
            // the same outcome in any unit.
            double pipeIDEntry = Convert.ToDouble(PipeIDEntryTextBox.Value) * holeSizeFromUser;
            double pipeLengthEntry = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthFromUser;
            double holeIDEntry = Convert.ToDouble(HoleIDEntryTextBox.Value) * holeSizeFromUser;
            double holeDepthEntry = Convert.ToDouble(HoleDepthEntryTextBox.Value) * depthFromUser;
            double casingDepthEntry = Convert.ToDouble(CsgDepthEntryTextBox.Value) * depthFromUser;
            double casingIDEntry = Convert.ToDouble(CasingIDEntryTextBox.Value) * holeSizeFromUser;
            double mwDensityEntry = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightFromUser;
            double pvEntry = Convert.ToDouble(PVEntryTextBox.Value);
            double ypEntry = Convert.ToDouble(YPEntryTextBox.Value);
            double flowRateEntry = Convert.ToDouble(FlowEntryTextBox.Value);
            // Starts true and is only ever set to false; every check runs, so every bad field
            // turns red rather than only the first one found.
            bool inputsValidation = true;

            // Validations
            if (pipeODEntry != 0 && pipeIDEntry != 0 && holeIDEntry != 0)
            {
                // Pipe OD must exceed pipe ID and stay below the hole ID, and below the casing ID
                // when one is given (casing ID 0 means no casing). Example with no casing: OD 5,
                // ID 4.276, hole 8.5 passes.
                if (casingIDEntry != 0)
                {
                    if (pipeODEntry >= casingIDEntry || pipeODEntry >= holeIDEntry || pipeODEntry <= pipeIDEntry)
                    {
                        PipeODEntryTextBox.TextColor = Color.Red;
                        inputsValidation = false;
                    }
                    else
                        PipeODEntryTextBox.TextColor = Color.Black;
                }
                else if (pipeODEntry >= holeIDEntry || pipeODEntry <= pipeIDEntry)
                {
                    PipeODEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }
                else
                    PipeODEntryTextBox.TextColor = Color.Black;

                // Pipe ID must stay below the pipe OD, the hole ID and any casing ID.
                if (casingIDEntry != 0)
                {
                    if (pipeIDEntry >= casingIDEntry || pipeIDEntry >= pipeODEntry || pipeIDEntry >= holeIDEntry)
                    {
                        PipeIDEntryTextBox.TextColor = Color.Red;
                        inputsValidation = false;
                    }
                    else
                        PipeIDEntryTextBox.TextColor = Color.Black;
                }
                else if (pipeIDEntry >= pipeODEntry || pipeIDEntry >= holeIDEntry)
                {
                    PipeIDEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }
                else
                    PipeIDEntryTextBox.TextColor = Color.Black;
            }


            // Hole ID must exceed both pipe diameters and, with casing, stay below the casing ID.
            // This block runs even when diameters are zero, so a zero hole ID turns red here
            // whenever the pipe OD is positive.
            if (casingIDEntry != 0)
            {
                if (holeIDEntry >= casingIDEntry || holeIDEntry <= pipeODEntry || holeIDEntry <= pipeIDEntry)
                {
                    HoleIDEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }
                else
                    HoleIDEntryTextBox.TextColor = Color.Black;
            }
            else if (holeIDEntry <= pipeODEntry || holeIDEntry <= pipeIDEntry)
            {
                HoleIDEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                HoleIDEntryTextBox.TextColor = Color.Black;


            // Checked from the casing side, this is the same rule as above: the casing ID must
            // exceed the hole ID and both pipe diameters.
            if (casingIDEntry != 0)
            {
                if (casingIDEntry <= holeIDEntry || (pipeIDEntry >= casingIDEntry) || (pipeODEntry >= casingIDEntry))
                {
                    CasingIDEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }

                else
                    CasingIDEntryTextBox.TextColor = Color.Black;
            }
            else

                CasingIDEntryTextBox.TextColor = Color.Black;



            // The pipe cannot be longer than the hole is deep; equal lengths pass.
            if (pipeLengthEntry > holeDepthEntry)
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                PipeLengthEntryTextBox.TextColor = Color.Black;


            // The hole depth turns red if the casing reaches below it or if the pipe is longer
            // than it, so a depth conflict marks both fields involved.
            if (casingDepthEntry != 0)
            {
                if (casingDepthEntry > holeDepthEntry)
                {
                    HoleDepthEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }

                else if (holeDepthEntry < pipeLengthEntry)
                {
                    HoleDepthEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }
                else
                    HoleDepthEntryTextBox.TextColor = Color.Black;
            }
            else if (holeDepthEntry < pipeLengthEntry)
            {
                HoleDepthEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                HoleDepthEntryTextBox.TextColor = Color.Black;


            // A casing depth of 0 means no casing and always passes here.
            if (casingDepthEntry != 0)
            {
                if (casingDepthEntry > holeDepthEntry)
                {
                    CsgDepthEntryTextBox.TextColor = Color.Red;
                    inputsValidation = false;
                }

                else
                    CsgDepthEntryTextBox.TextColor = Color.Black;
            }
            else
                CsgDepthEntryTextBox.TextColor = Color.Black;



            // The casing depth and casing ID must both be zero or both be set. When both are set,
            // this leaves the colour from the casing ID check above unchanged.
            if (casingDepthEntry != 0 && casingIDEntry == 0)
            {
                CasingIDEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else if (casingDepthEntry == 0 && casingIDEntry == 0)
                CasingIDEntryTextBox.TextColor = Color.Black;



            // The same pairing rule, marked on the casing depth field; when both are set, the
            // colour from the depth check above stands.
            if (casingIDEntry != 0 && casingDepthEntry == 0)
            {
                CsgDepthEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }

            else if (casingIDEntry == 0 && casingDepthEntry == 0)
                CsgDepthEntryTextBox.TextColor = Color.Black;




            // The zero checks come last so they override any black set earlier. For example, a
            // zero pipe OD skips the whole first block, but it still ends red here.
            if (pipeODEntry == 0)
            {
                PipeODEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }

            if (pipeIDEntry == 0)
            {
                PipeIDEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }

            if (pipeLengthEntry == 0)
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }

            if (holeIDEntry == 0)
            {
                HoleIDEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }

            if (mwDensityEntry == 0)
            {
                MWDensityEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                MWDensityEntryTextBox.TextColor = Color.Black;

            if (pvEntry == 0)
            {
                PVEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                PVEntryTextBox.TextColor = Color.Black;

            if (ypEntry == 0)
            {
                YPEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                YPEntryTextBox.TextColor = Color.Black;


            if (pipeLengthEntry == 0)
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }


            if (holeDepthEntry == 0)
            {
                HoleDepthEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }

            if (flowRateEntry == 0)
            {
                FlowEntryTextBox.TextColor = Color.Red;
                inputsValidation = false;
            }
            else
                FlowEntryTextBox.TextColor = Color.Black;


            // True only if no check above failed.
            return inputsValidation;
        }

        /// Solution evaluation        
        private void SolutionEvaluation()
        {

            // Shows three decimals, for example 5243.1234 is displayed as "5243.123".
            PressureDropTextBox.Text = MainCalculation().ToString("F3");

        }

        /// <summary>
        /// Returns the result in the user's pressure unit, and also saves the current entries to
        /// App for the other pages.
        /// </summary>
        private double MainCalculation()
        {
            double depthFromUser = units.DepthToImperial[units.DepthUnit];
            double flowRateFromUser = units.FlowRateToImperial[units.FlowRateUnit];
            double pressureFromUser = units.PressureToImperial[units.PressureUnit];
            double mudWeightFromUser = units.MudWeightToImperial[units.MudWeightUnit];
            double holeSizeFromUser = units.HoleSizeToImperial[units.HoleSizeUnit];
            double holeDepth = Convert.ToDouble(HoleDepthEntryTextBox.Value);
            double holeID = Convert.ToDouble(HoleIDEntryTextBox.Value);
            double casingDepth = Convert.ToDouble(CsgDepthEntryTextBox.Value);
            double casingID = Convert.ToDouble(CasingIDEntryTextBox.Value);
            double pipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthFromUser;
            double pipeID = Convert.ToDouble(PipeIDEntryTextBox.Value) * holeSizeFromUser;
            double pipeOD = Convert.ToDouble(PipeODEntryTextBox.Value);
            double flowRate = Convert.ToDouble(FlowEntryTextBox.Value) * flowRateFromUser;
            double mudWeight = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightFromUser;
            double pv = Convert.ToDouble(PVEntryTextBox.Value);
            double yp = Convert.ToDouble(YPEntryTextBox.Value);

            // Save values in App for carrying them to different pages
            app.HydraulicPipeOD = Convert.ToDouble(PipeODEntryTextBox.Value);
            // These are the raw entries in the user's units, not converted. Because this method
            // runs only after validation passes, App only ever holds a set of entries that passed
            // validation.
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

            // Hydrostatic pressure in psi from mud weight in ppg and length in ft; for example, 10
            // ppg over 10000 ft gives 0.052 × 10 × 10000 = 5200 psi.
            double hydrostaticPressure = 0.052 * mudWeight * pipeLength;

            // "NormalCalculation" makes the helper read its depth and geometry from the input
            // boxes, so the zero arguments are ignored.
            double pressureDropAnn = ComputeAnnularPressureDrop("NormalCalculation", 0, 0, 0, 0, 0);

            // The internal gradient is multiplied by the pipe length to give the loss over the
            // whole string.
            double pressureIntMz = pipeLength * calculateInternalPressureDrop(flowRate, pipeID, mudWeight, pv, yp, pipeLength);
            double pressureAnnMz = pressureIntMz + pressureDropAnn;

            // Set by the annular-loss page: only the annular loss is returned, converted to the
            // user's pressure unit.
            if (annularLossOnly)
                return pressureDropAnn / pressureFromUser;
            // pressureAnnMz already contains pressureIntMz, so this equals hydrostatic plus
            // annular loss. The division turns psi back into the user's unit, because
            // pressureFromUser converts that unit into psi.
            return (hydrostaticPressure - pressureIntMz + pressureAnnMz) / pressureFromUser;
        }

        /// <summary>
        /// The total annular pressure loss (psi) from the surface down to a depth, summed over the
        /// cased and open-hole sections as HydraulicsECDBP's MainCalculation sums them.
        /// "NormalCalculation" takes the depth (the pipe length) and the geometry from the input
        /// boxes; any other funcType takes them from the arguments, in ft and in.
        /// </summary>
        private double ComputeAnnularPressureDrop(string funcType, double depthMz, double holeID, double casingDepth, double casingID, double pipeOD)
        {
            // Conversion multipliers from the current units to ft, gpm, ppg and in, applied to the
            // values read from the boxes.
            double depthFromUser = units.DepthToImperial[units.DepthUnit];
            double flowRateFromUser = units.FlowRateToImperial[units.FlowRateUnit];
            double mudWeightFromUser = units.MudWeightToImperial[units.MudWeightUnit];
            double holeSizeFromUser = units.HoleSizeToImperial[units.HoleSizeUnit];
            // Any other funcType uses the caller's depth and geometry unchanged, so those
            // arguments must already be in ft and in.
            if (funcType == "NormalCalculation")
            {
                depthMz = Convert.ToDouble(PipeLengthEntryTextBox.Value) * depthFromUser;
                holeID = Convert.ToDouble(HoleIDEntryTextBox.Value) * holeSizeFromUser;
                casingDepth = Convert.ToDouble(CsgDepthEntryTextBox.Value) * depthFromUser;
                casingID = Convert.ToDouble(CasingIDEntryTextBox.Value) * holeSizeFromUser;
                pipeOD = Convert.ToDouble(PipeODEntryTextBox.Value) * holeSizeFromUser;
            }
            // Flow, mud weight, PV and YP always come from the input boxes, whatever funcType is.
            double flowRate = Convert.ToDouble(FlowEntryTextBox.Value) * flowRateFromUser;
            double mudWeight = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightFromUser;
            double pv = Convert.ToDouble(PVEntryTextBox.Value);
            double yp = Convert.ToDouble(YPEntryTextBox.Value);

            // The lambda captures the fluid values and pipe OD, so AnnularLossToDepth only has to
            // supply each section's annulus ID and length.
            return HydraulicsECDBP.AnnularLossToDepth(depthMz, holeID, casingDepth, casingID,
                (annulusID, length) => calculateAnnularPressureDrop(flowRate, annulusID, pipeOD, mudWeight, pv, yp, length));
        }

        /// <summary>
        /// Returns a gradient that the caller multiplies by the length. Reynolds number 2100 splits
        /// the two regimes, and values exactly at 2100 use the turbulent formula.
        /// </summary>
        private double calculateInternalPressureDrop(double flowRate, double drillPipeID, double fluidDensity, double fluidViscosity, double fluidShear, double pipeLength)
        {
            double pressureDrop = 0;
            double fluidVelocity = InternalFluidVelocity(flowRate, drillPipeID);
            double equivalentNewtViscosity = InternalEquivalentNewtViscosity(fluidShear, drillPipeID, fluidViscosity, fluidVelocity);
            double reynoldsNumber = InternalReynoldsNumber(drillPipeID, fluidVelocity, fluidDensity, equivalentNewtViscosity);

            if (reynoldsNumber < 2100)
            {
                pressureDrop = InternalPressureLossGradLaminar(drillPipeID, fluidVelocity, fluidViscosity, fluidShear);
            }
            else
            {
                pressureDrop = InternalPressureLossGradTurbulent(drillPipeID, fluidVelocity, fluidViscosity, fluidShear, fluidDensity);
            }

            return pressureDrop;
        }

        /// <summary>
        /// Returns a pressure-loss gradient for one annulus section. The Fanning friction factor
        /// comes from 16/Re for laminar flow and 0.0791/Re^0.25 for turbulent flow, with the same
        /// 2100 limit as the pipe.
        /// </summary>
        private double calculateAnnularPressureDrop(double flowRate, double holeID, double drillPipeOD, double fluidDensity, double fluidViscosity, double fluidShear, double pipeLength)
        {
            double pressureDrop = 0;
            double fluidVelocity = 0;
            fluidVelocity = AnnularFluidVelocity(flowRate, holeID, drillPipeOD);
            double equivalentNewtViscosity = AnnularEquivalentNewtViscosity(fluidShear, holeID, drillPipeOD, fluidViscosity, fluidVelocity);
            double reynoldsNumber = AnnularReynoldsNumber(holeID, drillPipeOD, fluidVelocity, fluidDensity, equivalentNewtViscosity);
            double fanningFriction = 0;

            if (reynoldsNumber < 2100)
            {
                fanningFriction = AnnularFanningFrictionLaminar(reynoldsNumber);
            }
            else
            {
                fanningFriction = AnnularFanningFrictionTurbulent(reynoldsNumber);
            }

            return AnnularPressureLossGrad(fanningFriction, fluidVelocity, fluidDensity, holeID, drillPipeOD);
        }

        ///  Calculate the internal apparent Newtonian viscosity for the pipe.          
        private double InternalEquivalentNewtViscosity(double fluidShear, double drillPipeID, double fluidViscosity, double fluidVelocity)
        {
            // Adds a yield-point term to PV that shrinks as velocity grows. For example, PV 20, YP
            // 15, ID 4 in and 12.77 ft/s give 20 + 300/12.77 ≈ 43.5.
            return fluidViscosity + 5 * fluidShear * drillPipeID / fluidVelocity;
        }

        ///  Calculate the flow velocity at the pipe internal section.
        private double InternalFluidVelocity(double flowRate, double drillPipeID)
        {
            // Gallons per minute over the pipe bore in square inches; for example, 500 gpm in a 4
            // in bore gives 500/(2.448 × 16) ≈ 12.77 ft/s. A zero ID divides by zero, which
            // validation rules out.
            return (flowRate / (2.448 * drillPipeID * drillPipeID));     // [ft/s]
        }

        ///  Calculate the internal flow Reynolds number.
        private double InternalReynoldsNumber(double drillPipeID, double fluidVelocity, double fluidDensity, double apparentFluidViscosity)
        {
            // With the example above and 10 ppg: 928 × 4 × 12.77 × 10 / 43.5 ≈ 10900, which is
            // turbulent.
            return 928 * drillPipeID * fluidVelocity * fluidDensity / apparentFluidViscosity;      // []
        }

        ///  Calculate the pressure loss gradient of the flow when it is laminar in the pipe.
        private double InternalPressureLossGradLaminar(double drillPipeID, double fluidVelocity, double fluidViscosity, double fluidShear)
        {
            double laminar1 = 1500;
            double laminar2 = 225;
            // The viscous term falls with the square of the ID, and the yield term falls with the
            // ID alone.
            return fluidViscosity * fluidVelocity / (laminar1 * drillPipeID * drillPipeID) + fluidShear / (laminar2 * drillPipeID);
        }

        ///  Calculate the pressure loss gradient of the flow when it is turbulent in the pipe.
        private double InternalPressureLossGradTurbulent(double drillPipeID, double fluidVelocity, double fluidViscosity, double fluidShear, double fluidDensity)
        {
            double turbulent = 1800;
            // The turbulent gradient depends on density, velocity and PV but not on YP.
            return Math.Pow(fluidDensity, 0.75) * Math.Pow(fluidVelocity, 1.75) * Math.Pow(fluidViscosity, 0.25) / (turbulent * Math.Pow(drillPipeID, 1.25));
        }

        ///  Calculate the annulus apparent Newtonian viscosity at the hole bottom or per stand.
        private double AnnularEquivalentNewtViscosity(double fluidShear, double holeID, double drillPipeOD, double fluidViscosity, double fluidVelocity)
        {
            // Same form as the pipe formula, with the annular gap (hole ID minus pipe OD) in place
            // of the pipe ID.
            return fluidViscosity + 5 * fluidShear * (holeID - drillPipeOD) / fluidVelocity;
        }

        ///  Calculate the flow velocity at the pipe annular section.
        private double AnnularFluidVelocity(double flowRate, double holeID, double drillPipeOD)
        {
            // The flow area is the ring between hole and pipe. For example, 500 gpm with an 8.5 in
            // hole and 5 in pipe gives 500/(2.448 × 47.25) ≈ 4.32 ft/s.
            return flowRate / (2.448 * (holeID * holeID - drillPipeOD * drillPipeOD));     //[ft/s]
        }

        ///  Calculate the flow Reynolds number.
        private double AnnularReynoldsNumber(double holeID, double drillPipeOD, double fluidVelocity, double fluidDensity, double apparentNewtonianViscosity)
        {
            // Uses the annular gap as the length scale, with 757 as the coefficient instead of the
            // pipe's 928.
            return 757 * (holeID - drillPipeOD) * fluidVelocity * fluidDensity / apparentNewtonianViscosity;      // []
        }

        ///  Calculate the Fanning friction factor when the flow is laminar.             
        private double AnnularFanningFrictionLaminar(double Nra)
        {
            return 16 / Nra;
        }

        ///  Calculate the Fanning friction factor when the flow is turbulent.   
        private double AnnularFanningFrictionTurbulent(double Nra)
        {
            // For example, Re = 10000 gives 0.0791/10 = 0.00791.
            return 0.0791 / Math.Pow(Nra, 0.25);
        }

        ///  Calculate the pressure loss gradient along de pipe annular section.      
        private double AnnularPressureLossGrad(double fanningFriction, double fluidVelocity, double fluidDensity, double holeID, double drillPipeOD)
        {
            double f = 25.81;    // [Newton method factor]
            // The gap (hole ID minus pipe OD) in the denominator must be positive, which the
            // validation of pipe OD against hole ID ensures.
            return fanningFriction * fluidVelocity * fluidVelocity * fluidDensity / (f * (holeID - drillPipeOD));      //[psi/ft]
        }

        // Clear all inputs and results
        private void OnTapDeleteBin(object sender, EventArgs e)
        {
            // Initialize inputs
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

            // The result is reset together with the inputs, and the stored annular chart points
            // are cleared after it, so nothing from the previous calculation is left.
            PressureDropTextBox.Text = "0";

            // Clear charts
            chartData.AnnPressurePipeBPResults.Clear();
        }

        // Event when the page is displayed in the screen
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Restores the last saved entries from App, rounded to three decimals, so values
            // entered on another page appear here.
            PipeODEntryTextBox.Value = (Math.Round(app.HydraulicPipeOD, 3));
            PipeIDEntryTextBox.Value = (Math.Round(app.HydraulicPipeID, 3));
            PipeLengthEntryTextBox.Value = (Math.Round(app.HydraulicPipeLength, 3));
            HoleDepthEntryTextBox.Value = (Math.Round(app.HydraulicHoleDepth, 3));
            HoleIDEntryTextBox.Value = (Math.Round(app.HydraulicHoleID, 3));
            CsgDepthEntryTextBox.Value = (Math.Round(app.HydraulicCasingDepth, 3));
            CasingIDEntryTextBox.Value = (Math.Round(app.HydraulicCasingID, 3));
            MWDensityEntryTextBox.Value = (Math.Round(app.HydraulicMudWeight, 3));
            PVEntryTextBox.Value = (Math.Round(app.HydraulicPV, 3));
            YPEntryTextBox.Value = (Math.Round(app.HydraulicYP, 3));
            FlowEntryTextBox.Value = (Math.Round(app.HydraulicFlowRate, 3));
            // Revalidates the restored values and recomputes at once, so the result matches the
            // entries without the user having to edit a field.
            if (ValidateInputs() == true)
            { SolutionEvaluation(); }
            else
            { PressureDropTextBox.Text = "0"; };
        }
    }
}
