using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.MtAdmob;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HydraulicsSurgeSwabBP : ContentPage
    {
        App app = (App)Application.Current;

        public DrillingUnits units { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartDataTemp { get; set; }
        public ChartData chartPoint { get; set; }
        public HoleSizePickerSettings holeSizePickerSettings { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public MWPickerSettings mwPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }

        public HydraulicsSurgeSwabBP()
        {
            InitializeComponent();

            units = new DrillingUnits();
            holeSizePickerSettings = new HoleSizePickerSettings();
            flowPickerSettings = new FlowPickerSettings();
            mwPickerSettings = new MWPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();

            units = app.drillingUnits;
            chartDataTemp = new ChartData();
            chartData = new ChartData();
            chartPoint = new ChartData();

            // Set after the properties are created so the XAML bindings see the populated objects.
            BindingContext = this;
        }

        /// <summary>
        /// Guards against re-entry: a call made while IsBusy is set is dropped, not queued, and the
        /// finally block clears IsBusy even if the task throws.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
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
                IsBusy = false;
            }
        }

        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        void Handle_ValueCompleted(object sender, EventArgs args)
        {
            ValidateInputs();
        }

        bool ValidateInputs()
        {
            var lengthFactor = units.DepthToImperial[units.DepthUnit];
            var lengthInchFactor = units.LengthToImperialInch[units.LengthUnit];
            var sizeFactor = units.HoleSizeToImperial[units.HoleSizeUnit];
            var pressureFactor = units.PressureToImperial[units.PressureUnit];
            var mudWeightFactor = units.MudWeightToImperial[units.MudWeightUnit];

            var pipeOD = Convert.ToDouble(PipeODEntryTextBox.Value) * sizeFactor;
            var pipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * lengthFactor;
            var holeID = Convert.ToDouble(HoleIDEntryTextBox.Value) * sizeFactor;
            var mWDensity = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightFactor;
            var pV = Convert.ToDouble(PVEntryTextBox.Value);
            var yP = Convert.ToDouble(YPEntryTextBox.Value);

            bool validate = true;

            // OD is compared with hole size only when both are non-zero; if hole size is zero, OD
            // keeps whatever color it already had.
            if (pipeOD != 0 && holeID != 0)
            {
                if (pipeOD >= holeID)
                {
                    PipeODEntryTextBox.TextColor = Color.Red;
                    validate = false;
                }
                else
                {
                    PipeODEntryTextBox.TextColor = Color.Black;
                }
            }

            // This check also runs when both are zero, so equal zero sizes mark the hole field
            // red.
            if (holeID <= pipeOD)
            {
                HoleIDEntryTextBox.TextColor = Color.Red;
                validate = false;
            }
            else
            {
                HoleIDEntryTextBox.TextColor = Color.Black;
            }

            // The zero checks come after the comparisons so a zero field ends up red even if a
            // comparison set it black. Only exact zero is caught here.
            if (pipeOD == 0)
            {
                PipeODEntryTextBox.TextColor = Color.Red;
                validate = false;
            }

            if (holeID == 0)
            {
                HoleIDEntryTextBox.TextColor = Color.Red;
                validate = false;
            }

            if (mWDensity == 0)
            {
                MWDensityEntryTextBox.TextColor = Color.Red;
                validate = false;
            }
            else
            {
                MWDensityEntryTextBox.TextColor = Color.Black;
            }

            if (pV == 0)
            {
                PVEntryTextBox.TextColor = Color.Red;
                validate = false;
            }
            else
            {
                PVEntryTextBox.TextColor = Color.Black;
            }

            if (yP == 0)
            {
                YPEntryTextBox.TextColor = Color.Red;
                validate = false;
            }
            else
            {
                YPEntryTextBox.TextColor = Color.Black;
            }
            if (pipeLength == 0)
            {
                PipeLengthEntryTextBox.TextColor = Color.Red;
                validate = false;
            }
            else
            {
                PipeLengthEntryTextBox.TextColor = Color.Black;
            }

            return validate;
        }

        void MainCalculation()
        {
            // Clear first so a repeat run replaces the 21 points instead of appending to them.
            chartData.AnnPressurePipeBPResults.Clear();

            var lengthFactor = units.DepthToImperial[units.DepthUnit];
            var lengthInchFactor = units.LengthToImperialInch[units.LengthUnit];
            var flowRateFactor = units.FlowRateToImperial[units.FlowRateUnit];
            var pressureFactor = units.PressureToImperial[units.PressureUnit];
            var mudWeightFactor = units.MudWeightToImperial[units.MudWeightUnit];
            var sizeFactor = units.HoleSizeToImperial[units.HoleSizeUnit];

            var holeID = Convert.ToDouble(HoleIDEntryTextBox.Value) * sizeFactor;

            var pipeOD = Convert.ToDouble(PipeODEntryTextBox.Value) * sizeFactor;
            var pipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value) * lengthFactor;
            var mWDensity = Convert.ToDouble(MWDensityEntryTextBox.Value) * mudWeightFactor;
            var pV = Convert.ToDouble(PVEntryTextBox.Value);
            var yP = Convert.ToDouble(YPEntryTextBox.Value);

            // These are stored in the user's units, before conversion, and OnAppearing reloads
            // them rounded to 3 decimals.
            app.HydraulicPipeOD = Convert.ToDouble(PipeODEntryTextBox.Value);
            app.HydraulicPipeLength = Convert.ToDouble(PipeLengthEntryTextBox.Value);
            app.HydraulicHoleID = Convert.ToDouble(HoleIDEntryTextBox.Value);
            app.HydraulicMudWeight = Convert.ToDouble(MWDensityEntryTextBox.Value);
            app.HydraulicPV = Convert.ToDouble(PVEntryTextBox.Value);
            app.HydraulicYP = Convert.ToDouble(YPEntryTextBox.Value);

            bool surgeFlag = true;

            double standLength = 90;
            // Every entry becomes one x point on the chart, with 145 added between 140 and 150.
            List<double> timePerStand = new List<double>() {10, 20,30,40,50,60,
                    70, 80, 90, 100, 110, 120, 130, 140, 145, 150, 160, 170, 180, 190, 200};

            for (int i = 0; i < timePerStand.Count; i++)
            {
                // Divides the fixed 90 by each list entry, e.g. 10 gives 9 and 200 gives 0.45, and
                // this quotient is what goes into the pressure-drop model as its last argument.
                double pipeVelocity = standLength / timePerStand[i];

                // The model returns a loss per unit length, so it is multiplied by the converted
                // pipe length to give the total annular loss.
                var pressureLoss = pipeLength * calculateAnnularPressureDrop(holeID, pipeOD, mWDensity, pV, yP, pipeVelocity);
                // The two calls differ only in the flag: false returns mud weight minus the loss
                // term, true returns mud weight plus it.
                var surgeEMW = CalculateEMW(pressureLoss, pipeLength, mWDensity, surgeFlag);
                var swabEMW = CalculateEMW(pressureLoss, pipeLength, mWDensity, false);

                // The chart's x value is the raw list entry, and both EMWs are divided back into
                // the user's mud weight unit.
                chartData.AnnPressurePipeBPResults.Add(new DataPoint(timePerStand[i],
                                                                    surgeEMW/mudWeightFactor,
                                                                    swabEMW/mudWeightFactor));
            }
        }

        void OnTapDeleteBin(object sender, EventArgs e)
        {
            PipeODEntryTextBox.Value = 0;
            PipeLengthEntryTextBox.Value = 0;
            HoleIDEntryTextBox.Value = 0;
            MWDensityEntryTextBox.Value = 0;
            PVEntryTextBox.Value = 0;
            YPEntryTextBox.Value = 0;
            
            chartData.AnnPressurePipeBPResults.Clear();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Restores the last inputs from the app, then validates and either recalculates or
            // clears, so the chart is never left showing results for invalid inputs.
            PipeODEntryTextBox.Value = Math.Round(app.HydraulicPipeOD, 3);
            PipeLengthEntryTextBox.Value = Math.Round(app.HydraulicPipeLength, 3);
            HoleIDEntryTextBox.Value = Math.Round(app.HydraulicHoleID, 3);
            MWDensityEntryTextBox.Value = Math.Round(app.HydraulicMudWeight, 3);
            PVEntryTextBox.Value = Math.Round(app.HydraulicPV, 3);
            YPEntryTextBox.Value = Math.Round(app.HydraulicYP, 3);

            if (ValidateInputs())
            {
                MainCalculation();
            }
            else
            {
                chartData.AnnPressurePipeBPResults.Clear();
            }
        }

        /// <summary>
        /// Calculates Annular Pressure Drop
        /// </summary>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <param name="fluidDensity">fluid density, ppg</param>
        /// <param name="fluidViscosity">fluid viscoisty, cp</param>
        /// <param name="fluidShear">fluid shear, cp</param>
        /// <param name="pipeVelocity">pipe velocity, in/sec</param>
        /// <returns>Annular Pressure Drop within one stand, psi</returns>
        double calculateAnnularPressureDrop(double holeID, double drillPipeOD, double fluidDensity,
                                            double fluidViscosity, double fluidShear, double pipeVelocity)
        {
            double AnnularEquivNewtViscosity = AnnularEquivalentNewtViscosity(fluidShear, holeID, drillPipeOD, fluidViscosity, pipeVelocity);
            double AnnularRe = AnnularReynoldsNumber(holeID, drillPipeOD, pipeVelocity, fluidDensity, AnnularEquivNewtViscosity);
            double ApparentFluidVel = ApparentFluidVelocity(holeID, drillPipeOD, pipeVelocity);
            double Alpha = AlphaClinging(holeID, drillPipeOD);
            double LaminarK = 0;
            double TurbulentK = 0;
            double LamClingVel = 0;
            double TurClingVel = 0;
            double AnnularPressLoss = 0;

            LaminarK = LaminarKKzero(Alpha);
            TurbulentK = TurbulentKKzero(Alpha);
            LamClingVel = LaminarClingingVelocity(ApparentFluidVel, LaminarK, pipeVelocity);
            TurClingVel = TurbulentClingingVelocity(ApparentFluidVel, TurbulentK, pipeVelocity);

            //Laminar Flow
            if (AnnularRe < 2100)
            {
                // Below 2100 counts as laminar; exactly 2100 goes to the turbulent branch.
                AnnularPressLoss = AnnularPressureLossLam(fluidViscosity, LamClingVel, holeID, drillPipeOD, fluidShear);
            }
            //Turbulent Flow
            else
            {
                // In the turbulent branch the Reynolds number is recomputed with the turbulent
                // clinging velocity and the equivalent Newtonian viscosity; it sets the friction
                // factor, and the clinging velocity also gives the loss.
                double NraClingVel = AnnularReynoldsNumberTurClingVel(holeID, drillPipeOD, TurClingVel, fluidDensity, AnnularEquivNewtViscosity);
                double TurFanFriction = AnnularFanningFrictionTurbulent(NraClingVel);
                AnnularPressLoss = AnnularPressureLossTurb(TurFanFriction, TurClingVel, fluidDensity, holeID, drillPipeOD);
            }

            return AnnularPressLoss;
        }

        /// <summary>
        /// Calculates the Equiavalent Newtonian Viscosity, cp
        /// </summary>
        /// <param name="fluidShear">fluid shear, cp</param>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <param name="fluidViscosity">fluid viscoisty, cp</param>
        /// <param name="pipeVelocity">pipe velocity, in/sec</param>
        /// <returns>Equiavalent Newtonian Viscosity, cp</returns>
        double AnnularEquivalentNewtViscosity(double fluidShear, double holeID, double drillPipeOD, double fluidViscosity, double pipeVelocity)
        {
            // A zero velocity divides by zero. Example: PV 20, YP 10, gap 2, velocity 4 gives 20 +
            // 5*10*2/4 = 45.
            return fluidViscosity + (5 * fluidShear * (holeID - drillPipeOD) / pipeVelocity);
        }

        /// <summary>
        /// Calculates Annular Reynolds Number
        /// </summary>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <param name="pipeVelocity">pipe velocity, ft/sec</param>
        /// <param name="fluidDensity">fluid density, ppg</param>
        /// <param name="fluidViscosity">fluid viscoisty, cp</param>
        /// <returns>Annular Reynolds Number</returns>
        double AnnularReynoldsNumber(double holeID, double drillPipeOD, double pipeVelocity, double fluidDensity, double fluidViscosity)
        {
            // Example: gap 2, velocity 1, density 10, PV 20 gives 757*2*1*10/20 = 757, which falls
            // in the laminar range.
            return 757 * (holeID - drillPipeOD) * pipeVelocity * fluidDensity / fluidViscosity;
        }

        /// <summary>
        /// Calculates Apparent Fluid Velocity
        /// </summary>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <param name="pipeVelocity">pipe velocity, in/sec</param>
        /// <returns>Apparent Fluid Velocity, in/sec</returns>
        double ApparentFluidVelocity(double holeID, double drillPipeOD, double pipeVelocity)
        {
            // Ratio of pipe area to annulus area times velocity. Example: OD 5, hole 8.5 gives
            // 25/(72.25-25) ≈ 0.529 times the velocity.
            return drillPipeOD * drillPipeOD * pipeVelocity / (holeID * holeID - drillPipeOD * drillPipeOD);
        }

        /// <summary>
        /// Calculates Alpha Clinging
        /// </summary>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <returns>Alpha Clinging</returns>
        double AlphaClinging(double holeID, double drillPipeOD)
        {
             // With 0 < OD < hole, alpha lies between 0 and 1; alpha of 1 would divide by zero in
             // both K/Kzero formulas. Example: 5/8.5 ≈ 0.588.
             return drillPipeOD / holeID;
        }

        /// <summary>
        /// Calculates Laminar K/Kzero
        /// </summary>
        /// <param name="alpha">alpha Clinging</param>
        /// <returns>Laminar K/Kzero</returns>
        double LaminarKKzero(double alpha)
        {
            // Log(alpha) is negative for alpha below 1. Example: alpha 0.5 gives 1/(2*-0.693) +
            // 0.25/0.75 ≈ -0.721 + 0.333 = -0.388.
            return (1/(2*Math.Log(alpha)))+(alpha*alpha/(1-(alpha*alpha))); 
        }

        /// <summary>
        /// Calculates Turbulent K/Kzero
        /// </summary>
        /// <param name="alpha">alpha Clinging</param>
        /// <returns>Turbulent K/Kzero</returns>
        double TurbulentKKzero(double alpha)
        {
            // Example: alpha 0.5 gives sqrt(0.5625/1.5) ≈ 0.612, so num ≈ -0.362 and the result is
            // -0.362/0.75 ≈ -0.483.
            double num = -Math.Sqrt((alpha * alpha * alpha * alpha + alpha) / (1 + alpha)) + (alpha*alpha);
            double denom = 1 - (alpha*alpha);
            
            return num / denom;
        }

        /// <summary>
        /// Calculatess Laminar Clinging Velocity
        /// </summary>
        /// <param name="apparentFluidVelocity">Apparent Fluid Velocity, in/sec</param>
        /// <param name="laminarK">Laminar K/Kzero</param>
        /// <param name="pipeVelocity">pipe velocity, in/sec</param>
        /// <returns>Laminar Clinging Velocity, in/sec</returns>    
        double LaminarClingingVelocity(double apparentFluidVelocity, double laminarK, double pipeVelocity)
        {
            return apparentFluidVelocity - (laminarK * pipeVelocity);
        }

        /// <summary>
        /// Calculatess Turbulent Clinging Velocity
        /// </summary>
        /// <param name="apparentFluidVelocity">Apparent Fluid Velocity, in/sec</param>
        /// <param name="turbulentK">Turbulent K/Kzero</param>
        /// <param name="pipeVelocity">pipe velocity, in/sec</param>
        /// <returns>Turbulent Clinging Velocity, in/sec</returns>
        double TurbulentClingingVelocity(double apparentFluidVelocity, double turbulentK, double pipeVelocity)
        {
            return apparentFluidVelocity - (turbulentK * pipeVelocity);
        }

        /// <summary>
        /// Calculates Annular Pressure Loss - Laminar, in psi/In
        /// </summary>
        /// <param name="fluidViscosity">fluid viscoisty, cp</param>
        /// <param name="laminarClingingVelocity">Laminar Clinging Velocity, in/sec</param>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <param name="fluidShear">fluid shear, cp</param>
        /// <returns>Annular Pressure Loss - Laminar, psi/in</returns>
        double AnnularPressureLossLam(double fluidViscosity, double laminarClingingVelocity, double holeID,
                                      double drillPipeOD, double fluidShear)
        {
            var a = 1000;
            var b = 200;
            // The viscous term divides by the gap squared and the yield term by the gap alone.
            // Example: PV 20, clinging velocity 10, YP 10, gap 2 gives 200/4000 + 10/400 = 0.05 +
            // 0.025 = 0.075.
            var annPressLossLam1 = fluidViscosity * laminarClingingVelocity / (a * (holeID - drillPipeOD) * (holeID - drillPipeOD));
            var annPressLossLam2 = fluidShear / (b * (holeID - drillPipeOD));
            return annPressLossLam1 + annPressLossLam2;
        }

        /// <summary>
        /// Calculates Annular Reynolds Number with Clinging Velocity
        /// </summary>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <param name="turbulentClingingVelocity">Turbulent Clinging Velocity, in/sec</param>
        /// <param name="fluidDensity">fluid density, ppg</param>
        /// <param name="apparentNewtonianViscosity">Equiavalent Newtonian Viscosity, cp</param>
        /// <returns>Annular Reynolds Number with Clinging Velocity</returns>
        double AnnularReynoldsNumberTurClingVel(double holeID, double drillPipeOD, double turbulentClingingVelocity,
                                                double fluidDensity, double apparentNewtonianViscosity)
        {
            return 757 * (holeID - drillPipeOD) * turbulentClingingVelocity * fluidDensity / apparentNewtonianViscosity;
        }

        /// <summary>
        /// Calculates Annular Fanning Friction Factor - Turbulent
        /// </summary>
        /// <param name="NraClingVel">Annular Reynolds Number with Clinging Velocity</param>
        /// <returns>Annular Fanning Friction Factor - Turbulent</returns>
        double AnnularFanningFrictionTurbulent(double NraClingVel)
        {
            // Math.Pow of a negative Reynolds number to 0.25 returns NaN, and zero gives infinity.
            // Example: 10000^0.25 = 10, so the factor is 0.00791.
            return 0.0791 / Math.Pow(NraClingVel, 0.25);
        }

        /// <summary>
        /// Calculates Annular Pressure Loss - Turbulent, psi/in
        /// </summary>
        /// <param name="fanningFriction">Annular Fanning Friction Factor - Turbulent</param>
        /// <param name="pipeVelocity">pipe velocity, in/sec</param>
        /// <param name="fluidDensity">fluid density, ppg</param>
        /// <param name="holeID">Hole inside diameter, in</param>
        /// <param name="drillPipeOD">Drill pipe outside diameter, in</param>
        /// <returns>Annular Pressure Loss - Turbulent, psi/in</returns>
        double AnnularPressureLossTurb(double fanningFriction, double pipeVelocity, double fluidDensity,
                                      double holeID, double drillPipeOD)
        {
            var constant = 25.81;
            // Example: f 0.00791, velocity 10, density 10, gap 2 gives 0.00791*100*10/(25.81*2) ≈
            // 0.153.
            return fanningFriction * pipeVelocity * pipeVelocity * fluidDensity / (constant * (holeID - drillPipeOD));
        }

        /// <summary>
        /// Calculates Equivalent Mud Weight
        /// </summary>
        /// <param name="pressureLoss">pressure loss</param>
        /// <param name="pipeLengthTVD">pipe length, TVD</param>
        /// <param name="fluidDensity">fluid density, ppg</param>
        /// <param name="surgeFlag">surge flag</param>
        /// <returns>Equivalent Mud Weight, in ppg</returns>
        double CalculateEMW(double pressureLoss, double pipeLengthTVD, double fluidDensity, bool surgeFlag)
        {
            if (surgeFlag)
            {
                // 0.052 relates psi to ppg times feet, so the loss becomes a density increment.
                // Example: 52 psi over 1000 ft adds 1, so 10 becomes 11. A zero length divides by
                // zero, which validation screens out.
                return fluidDensity + (pressureLoss / (0.052 * pipeLengthTVD));
            }
            else
            {
                return fluidDensity - (pressureLoss / (0.052 * pipeLengthTVD));
            }
        }

        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            // Tab 0 clears the power series and resets the flow tick minimum; tab 1 recomputes the
            // surge and swab series; any other index does nothing.
            var index = e.Index;

            if (index == 0)
            {
                chartData.PowerResults.Clear();
                chartDataTemp.PowerResults.Clear();
                chartPoint.PowerResults.Clear();
                chartSettings.minimumTicksFlow = 0;
            }
            if (index ==1)
            {
                if (ValidateInputs())
                {
                    MainCalculation();
                }
                else
                {
                    chartData.AnnPressurePipeBPResults.Clear();
                }
            }
        }
    }
}
