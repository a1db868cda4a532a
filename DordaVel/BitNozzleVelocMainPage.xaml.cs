using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Syncfusion.XForms.TabView;

namespace DordaVel
{
    public partial class BitNozzleVelocMainPage : ContentPage
    {
        public bool IsBusy { get; set; }
        public DrillingUnits units { get; set; }
        public ChartData chartData { get; set; }

        public ChartData chartDataTemp { get; set; }
        public bool fitDataToPointPressed { get; set; }
        public ChartData chartPoint { get; set; }
        public HoleSizePickerSettings holeSizePickerSettings { get; set; }
        public FlowPickerSettings flowPickerSettings { get; set; }
        public TFAPickerSettings tfaPickerSettings { get; set; }
        public ChartSettings chartSettings { get; set; }

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // Taps arriving while a task runs are dropped, not queued, so a double tap pushes or
            // pops only one page.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                await awaitableTask();
            }
            finally
            {
                // Reset in finally so a failed navigation does not leave every later tap ignored.
                IsBusy = false;
            }
        }

        #region CTOR & App References

        App app = (App)Application.Current;

        public BitNozzleVelocMainPage()
        {
            InitializeComponent();

            //Setting the FitDataButton pressed property to false;
            fitDataToPointPressed = false;
            //Passing all the picker settings to their corresponding classes
            units = new DrillingUnits();

            holeSizePickerSettings = new HoleSizePickerSettings();
            flowPickerSettings = new FlowPickerSettings();
            tfaPickerSettings = new TFAPickerSettings();
            chartSettings = new ChartSettings();

            // The page uses the app-wide DrillingUnits object, so unit choices made elsewhere
            // apply to every conversion here.
            units = app.drillingUnits;

            chartDataTemp = new ChartData();
            chartData = new ChartData();
            chartPoint = new ChartData();


            #region Bindingcontext

            // Bindings in the XAML resolve against this page's properties, such as the picker and
            // chart settings.
            BindingContext = this;

            #endregion
        }

        #endregion

        #region Nav Buttons

        /// <summary>
        /// Logic that executes after the user selects the Image Tap for nav back to main page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        async void OnTapBackArrow(System.Object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        #endregion

        #region Methods
        /// <summary>
        /// When the Flow rate editor is changed this method is called. This method takes in the new flow rate value
        /// and stores it within the flow rate double in the app.cs property. After the value is stored ComputeBitNozzleVelocity is called.
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event Handler</param>
        private void OnFlowEntryChanged(System.Object sender, System.EventArgs e)
        {
            double flowRateTemp = Convert.ToDouble(FlowEntryTextBox.Value);

            // Stored on app rather than on the page so the value survives navigation and is
            // restored in OnAppearing.
            app._flowRateBitNozzleVel = flowRateTemp;

            ComputeBitNozzleVelocity();
        }
        /// <summary>
        /// When the TFA editor is changed this method is called. This method takes in the new TFA value
        /// and stores it within the TFA double in the app.cs property. After the value is stored ComputeBitNozzleVelocity is called.
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e">Event Handler</param>
        private void OnTFAEntryChanged(System.Object sender, System.EventArgs e)
        {
            double tfaTemp = Convert.ToDouble(TFAEntryTextBox.Value);

            app._TFABitNozzleVel = tfaTemp;

            ComputeBitNozzleVelocity();
        }


        #endregion

        #region Button Logic

        /// <summary>
        /// When the nozzle image is pressed this method is called. This method takes user to the next page. "NozzleVelTFAInput"
        /// </summary>
        /// <param name="sender"> The nozzle image</param>
        /// <param name="e">Event Handler</param>
        async void OnTapNozzleCalculator(System.Object sender, System.EventArgs e)
        {
            await RunIsBusyTaskAsync(_NozzleCalc);
        }

        private async Task _NozzleCalc()
        {
            await Navigation.PushAsync(new NozzleVelTFAInput());
        }

        /// <summary>
        /// When the delete button is pressed this method is called and it clears the
        /// flow rate and TFA doubles, the nozzle list and the chart points. It also sets the entries and the velocity label to 0;
        /// </summary>
        /// <param name="sender">The delete button</param>
        /// <param name="e">Event Handler</param>
        void OnTapDeleteBin(System.Object sender, System.EventArgs e)
        {
            // The app values are cleared too, otherwise OnAppearing would restore the old entries.
            app._flowRateBitNozzleVel = 0;
            app._TFABitNozzleVel = 0;

            FlowEntryTextBox.Value = 0;
            TFAEntryTextBox.Value = 0;
            // Set directly because ComputeBitNozzleVelocity skips zero inputs and would leave the
            // old velocity showing.
            BitVelocityLabel.Text = "0";

            // Clears the nozzle list kept on app, not only this page's data.
            app.nozzleDBList.Clear();

            chartData.VelocityResults.Clear();
            chartPoint.VelocityResults.Clear();
        }
        #endregion

        #region Hydraulic Calculations

        private void ComputeBitNozzleVelocity()
        {
            double flowRateTemp = app._flowRateBitNozzleVel;
            double tfaTemp = app._TFABitNozzleVel;

            // Either input at zero would divide by zero or give zero velocity, so nothing is
            // recomputed and the label and chart point keep their last values.
            if (flowRateTemp != 0 && tfaTemp != 0)
            {
                // Clearing first keeps the entered point as the only item in chartPoint.
                chartPoint.VelocityResults.Clear();
                double velocityResult = 0;
                try
                {
                    // A unit name missing from a conversion dictionary throws here. The catch
                    // below swallows it, leaving the label as it was and the chart point empty.
                    double flowRateConversion = units.FlowRateToImperial[units.FlowRateUnit];
                    double areaConversion = units.AreaToImperial[units.AreaUnit];
                    double velocityConversion = units.VelocityToImperial[units.VelocityUnit];

                    // Inputs are converted to imperial with the unit factors, then vn = q / (3.117
                    // * A) gives an imperial velocity, which is divided by the velocity factor for
                    // display. Example: 400 and 0.5 with factors of 1 give 400 / 1.5585 = 256.66.
                    if (app._flowRateBitNozzleVel != 0 && app._TFABitNozzleVel != 0)
                    {
                        //Convert to Imperial units

                        velocityResult = ((app._flowRateBitNozzleVel * flowRateConversion) / (3.117 * (app._TFABitNozzleVel * areaConversion)));

                    }
                    //Convert back to user selected units
                    BitVelocityLabel.Text = Math.Round(velocityResult / velocityConversion, 2).ToString();
                    chartPoint.VelocityResults.Add(new DataPoint(app._flowRateBitNozzleVel, velocityResult / velocityConversion, app._TFABitNozzleVel));
                }
                catch (Exception)
                {

                }
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Entries are refilled from app, rounded to 3 decimals, and the velocity is recomputed
            // because those values or the units may have changed while another page was shown.
            TFAEntryTextBox.Value = Math.Round(app._TFABitNozzleVel, 3);
            FlowEntryTextBox.Value = Math.Round(app._flowRateBitNozzleVel, 3);

            ComputeBitNozzleVelocity();
        }

        /// <summary>
        /// This method computes the values for the nozzle velocity chart
        /// </summary>
        void ComputePlotResults()
        {
            // Appends to chartDataTemp and chartData without clearing them.
            // Handle_SelectionChanged clears both when tab 0 is selected, so each visit to the
            // chart tab starts from empty lists.
            double flowRateTemp = app._flowRateBitNozzleVel;
            double tfaTemp = app._TFABitNozzleVel;


            if (flowRateTemp != 0 && tfaTemp != 0)
            {

                List<double> areaList = new List<double>();
                double area = 0;
                //The idea here is to loop through an acquire multiple areas for all possible nozzle
                //combinations for different nozzle sizes. We assume a nozzle count of 1 to 10 and a nozzle
                //size between 1/32 and 32/32.
                for (int i = 1; i < 11; i++)
                {
                    for (int j = 1; j < 33; j++)
                    {

                        // Area of i round nozzles of diameter j/32 is pi * d^2 * N / 4. Example: 3
                        // nozzles of 12/32 give 0.375 * 0.375 * 3 * pi / 4 = 0.331.
                        area = (j / 32.0) * (j / 32.0) * (i) * Math.PI / 4;

                        areaList.Add(area);

                    }
                }

                // Distinct compares doubles exactly, so only combinations that compute to the same
                // bits are merged. For example, 1 nozzle of 2/32 and 4 of 1/32 both give
                // 0.00390625 * pi / 4.
                areaList = areaList.Distinct().ToList();//This removes all repeated areas

                // Sorting makes flow and area rise together along the list.
                areaList = areaList.OrderBy(x => x).ToList(); //This sorts them from smallest to largest

                double flowRateConversion = units.FlowRateToImperial[units.FlowRateUnit];//Flow rate conversion

                //The idea here is to make a loop that goes from zero all the way to the highest flow rate.
                //We use this to obtain chart points.
                double flowRateIncrement = chartSettings.maximumTicksFlow * flowRateConversion / areaList.Count;
                // A zero flow axis maximum would put every point at zero flow, so no chart data is
                // built.
                if (flowRateIncrement == 0)
                {
                    return;
                }
                double areaConversion = units.AreaToImperial[units.AreaUnit];
                double velocityConversion = units.VelocityToImperial[units.VelocityUnit];
                double nozzleCount = units.NozzleUnitsToImperial[units.NozzleSizeUnit];

                double tfa = 1;//This is there just to initiate the loop. It is not used in any calculation

                double plotFlow = flowRateIncrement;//A temporary plot point variable used to incerement through larger flow values

                // vn = q / (3.117 * a)

                // an = PI * dn ^ 2 * N / 4




                for (int i = 1; i < areaList.Count; i++)
                {
                    tfa = plotFlow / (3.117 * areaList[i]);//Velocity through the bit nozzles                                 

                    tfa = tfa / velocityConversion;//This converts to user varied units.

                    // Each point holds flow, velocity and area in the user's units as X, Y and YY.
                    chartDataTemp.VelocityResults.Add(new DataPoint(Math.Round(plotFlow / flowRateConversion, 5), tfa, Math.Round(areaList[i] / areaConversion, 5)));
                    plotFlow += flowRateIncrement; //Adding the increment to the flow rate, so that we can get a larger flow value.

                }

                if (chartDataTemp.VelocityResults.Count != 0)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        // The eight smallest remaining areas are dropped before thinning. This
                        // needs at least eight points, which the area list gives.
                        chartDataTemp.VelocityResults.RemoveAt(0);
                    }

                    // Starting one above the first velocity lets the first point pass the upper
                    // check.
                    double tempAreaAbove = chartDataTemp.VelocityResults[0].YAxis + 1; //This initiates a varaible for a temperary area above. this takes the area list firt value and adds 1 to start;
                    double tempAreaCurrent = 0; // This initiats temp area current at zero for beginning of iteration.

                    // Keeps a point only when its velocity is above the next point's and below the
                    // last one examined, so the plot follows falling runs. A kept point advances j
                    // by 3 and a rejected one by 4 through the extra j++. The loop bound keeps j +
                    // 1 inside the list.
                    for (int j = 0; j < chartDataTemp.VelocityResults.Count - 2; j = j + 3) //This loop iterates through the chart data dicriving out the velocity values we want.
                    {
                        tempAreaCurrent = chartDataTemp.VelocityResults[j].YAxis;
                        if (tempAreaCurrent > chartDataTemp.VelocityResults[j + 1].YAxis && tempAreaCurrent < tempAreaAbove)
                        {
                            chartData.VelocityResults.Add(new DataPoint(chartDataTemp.VelocityResults[j].XAxis, chartDataTemp.VelocityResults[j].YAxis, chartDataTemp.VelocityResults[j].YYAxis));
                        }
                        else
                        {
                            j++;
                        }
                        tempAreaAbove = tempAreaCurrent;
                    }
                }
            }
        }

        /// <summary>
        /// When the fit data button is pressed this method is called. This method shifts the chart data so that
        /// its middle point matches the entered flow rate and TFA, then recomputes the velocities.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Handler</param>
        private void OnClickedFitDataToPoint(System.Object sender, System.EventArgs e)
        {
            //Condition to prevent the Fit Data during another on going click.
            if (fitDataToPointPressed == true)
            {
                // The shift below is applied in place to chartData, so the flag and the disabled
                // button allow one fit until tab 0 resets them and the data is rebuilt.
                return;
            }

            //It is set to true once the button is clicked.
            fitDataToPointPressed = true;
            //Once the button is clicked it is disabled so as to prevent another fitting.
            FitDataButton.IsEnabled = false;

            double flowRateTemp = app._flowRateBitNozzleVel;
            double tfaTemp = app._TFABitNozzleVel;

            // Half the point count rounded down, so 7 points give index 3. With fewer than two
            // points nothing is fitted, though the button stays disabled.
            int midPoint = 0;

            if (chartData.VelocityResults != null)
            {
                //Here take the floor value of half the length of the cart data
                midPoint = Convert.ToInt32(Math.Floor((chartData.VelocityResults.Count / 2d)));
            }

            if (midPoint > 0)
            {
                //Find the difference between the middle values.
                double differencePressctionFlow = flowRateTemp - chartData.VelocityResults[midPoint].XAxis;
                // The same flow and area offsets are added to every point so the middle point
                // lands exactly on the entered flow and TFA. Velocities are then recomputed rather
                // than shifted.
                double differencePressctionZ1 = tfaTemp - chartData.VelocityResults[midPoint].YYAxis;

                //Add the difference to all values
                foreach (var x in chartData.VelocityResults)
                {
                    x.XAxis = x.XAxis + differencePressctionFlow;
                    x.YYAxis = x.YYAxis + differencePressctionZ1;
                }

                //Get the conversion values
                double convtfa = units.AreaToImperial[units.AreaUnit];
                double convQ = units.FlowRateToImperial[units.FlowRateUnit];
                double convV = units.VelocityToImperial[units.VelocityUnit];

                //Using the equation velociy = flowrate / (3.117 * TFA)
                foreach (var y in chartData.VelocityResults)
                {
                    // Example: flow 500 and area 0.75 with factors of 1 give 500 / 2.33775 =
                    // 213.88.
                    double YC = (y.XAxis * convQ) / (3.117 * (y.YYAxis * convtfa));//convert to imperial.

                    y.YAxis = (YC / convV);//Convert back to user selected units
                }

                //Remove the unused values from the chart below zero
                for (int k = chartData.VelocityResults.Count - 1; k >= 0; k--)
                {
                    // Walking backward lets RemoveAt run without skipping the point that slides
                    // into the removed index.
                    if (chartData.VelocityResults[k].XAxis < 0 || chartData.VelocityResults[k].YAxis < 0 || chartData.VelocityResults[k].YYAxis < 0)
                    {
                        chartData.VelocityResults.RemoveAt(k);
                    }

                }

                //Edit the vertical inteval ticks based on the values within the chart
                if (chartData.VelocityResults[0].YAxis > 1000000)
                {
                    // The tick interval is chosen from the first remaining point's velocity, so
                    // 2,500 gives 100 and 60 gives 5.
                    chartSettings.intervalTicksVelocity = 100000;
                }
                else if (chartData.VelocityResults[0].YAxis > 100000)
                {
                    chartSettings.intervalTicksVelocity = 10000;
                }
                else if (chartData.VelocityResults[0].YAxis > 50000)
                {
                    chartSettings.intervalTicksVelocity = 5000;
                }
                else if (chartData.VelocityResults[0].YAxis > 10000)
                {
                    chartSettings.intervalTicksVelocity = 1000;
                }
                else if (chartData.VelocityResults[0].YAxis > 1000)
                {
                    chartSettings.intervalTicksVelocity = 100;
                }
                else if (chartData.VelocityResults[0].YAxis > 100)
                {
                    chartSettings.intervalTicksVelocity = 5;
                }
                else if (chartData.VelocityResults[0].YAxis > 50)
                {
                    chartSettings.intervalTicksVelocity = 5;
                }
                else if (chartData.VelocityResults[0].YAxis > 10 || chartData.VelocityResults[0].YAxis < 10)
                {
                    chartSettings.intervalTicksVelocity = 2;
                }

                //Sets the minimum tick on the X axis to the first flow value rounded down
                chartSettings.minimumTicksFlow = Math.Floor(chartData.VelocityResults[0].XAxis);

            }
        }

        private void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            int selectedIndex = e.Index;

            //This condition enables the fit data button when the tabview returns to the "General tab"
            if (selectedIndex == 0)
            {
                //Clearing the chart data.
                chartData.VelocityResults.Clear();
                chartDataTemp.VelocityResults.Clear();
                //Setting the Y axis interval back to 100 and the X axis minimum back to zero.
                chartSettings.intervalTicksVelocity = 100;
                chartSettings.minimumTicksFlow = 0;
                //Setting the FitDataButton pressed property to false once the tab view reaches the general calc tab;
                fitDataToPointPressed = false;
                //Enable the FitDataButton.
                FitDataButton.IsEnabled = true;
            }

            //This condition registers an event once the chart tab is selected.
            //Makes the computation of the chart data.
            if (selectedIndex == 1)
            {
                // Chart data is built only when the chart tab is selected, from the flow and TFA
                // stored on app at that moment.
                ComputePlotResults();
            }
        }

        #endregion

        #region PickerIncrementButtons
        /// <summary>
        /// This method takes an ImageButton as a sender and tries to find a parent element grid,
        /// then it takes that grid's SfRangeSlider child and requests its max value and performs a function which increments the 
        /// range slider.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnTappedIncreaseFlowPick(System.Object sender, System.EventArgs e)
        {
            double valueTemp = 0;
            // Relies on the slider being the fifth child of the button's parent Grid. Reordering
            // that Grid in the XAML changes which control is cast, and a child that is not a
            // slider throws InvalidCastException.
            var sfRangeSliderTemp = (Syncfusion.SfRangeSlider.XForms.SfRangeSlider)((Grid)((ImageButton)sender).Parent).Children[4];
            valueTemp = sfRangeSliderTemp.Maximum;

            if (sfRangeSliderTemp.Value < valueTemp)
            {
                // Steps by 0.01 when flow is in m^3/min and by 1 in any other flow unit.
                if (units.FlowRateUnit == "m^3/min")
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value + .01;
                }
                else
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value + 1;
                }
            }
        }

        /// <summary>
        /// This method takes an ImageButton as a sender and tries to find a parent element grid,
        /// then it takes that grid's SfRangeSlider child and requests its min value and performs a function which decrements the 
        /// range slider.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnTappedDecreaseFlowPick(System.Object sender, System.EventArgs e)
        {
            double valueTemp = 0;
            var sfRangeSliderTemp = (Syncfusion.SfRangeSlider.XForms.SfRangeSlider)((Grid)((ImageButton)sender).Parent).Children[4];
            valueTemp = sfRangeSliderTemp.Minimum;

            if (sfRangeSliderTemp.Value > valueTemp)
            {
                if (units.FlowRateUnit == "m^3/min")
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value - .01;
                }
                else
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value - 1;
                }
            }
        }


        void OnTappedIncreaseTFAPick(System.Object sender, System.EventArgs e)
        {
            double valueTemp = 0;
            // Same fifth-child lookup as the flow buttons.
            var sfRangeSliderTemp = (Syncfusion.SfRangeSlider.XForms.SfRangeSlider)((Grid)((ImageButton)sender).Parent).Children[4];
            valueTemp = sfRangeSliderTemp.Maximum;

            if (sfRangeSliderTemp.Value < valueTemp)
            {
                // Steps by 0.01 when area is in in^2 and by 0.1 in any other area unit.
                if (units.AreaUnit == "in^2")
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value + .01;
                }
                else
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value + .1;
                }
            }
        }


        void OnTappedDecreaseTFAPick(System.Object sender, System.EventArgs e)
        {
            double valueTemp = 0;
            var sfRangeSliderTemp = (Syncfusion.SfRangeSlider.XForms.SfRangeSlider)((Grid)((ImageButton)sender).Parent).Children[4];
            valueTemp = sfRangeSliderTemp.Minimum;

            if (sfRangeSliderTemp.Value > valueTemp)
            {
                if (units.AreaUnit == "in^2")
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value - .01;
                }
                else
                {
                    sfRangeSliderTemp.Value = sfRangeSliderTemp.Value - .1;
                }
            }
        }
        #endregion
    }
}
