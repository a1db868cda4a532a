/*
 * Computes a duplex pump's output per stroke from liner diameter, rod diameter, stroke length and
 * efficiency, and plots how that output changes as one of the inputs varies. Input is converted
 * with the unit tables in the app-wide DrillingUnits object. Finishing an edit runs
 * Handle_ValueCompleted, which colours the labels of invalid inputs and then calls
 * ComputePumpOutput to refresh the result box. Selecting tab 1 runs ComputePlotResults, which
 * varies the input picked by the radio buttons and appends points to chartData. Returning to tab 0
 * clears those points. The page is its own BindingContext, so XAML bindings read units and
 * chartData from here.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.TabView;
using Syncfusion.SfChart.XForms;


namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DuplexPumpCalc : PumpOutputPage
	{
        /// <summary>
        /// Set only by RunIsBusyTaskAsync, so a second back tap is ignored while the first
        /// navigation is still in progress.
        /// </summary>
        public bool IsBusy { get; set; }
        public DrillingUnits units { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartPoint { get; set; }
        App app = (App)Application.Current;

        public DuplexPumpCalc ()
		{
			InitializeComponent ();
            units = new DrillingUnits();
            // The fresh DrillingUnits from the line above is replaced by the app's shared
            // instance, so the compute methods read the units chosen elsewhere in the app.
            units = app.drillingUnits; 		
            chartData = new ChartData();
            chartPoint = new ChartData();
            // Set after the properties are assigned, so bindings see the final objects.
            BindingContext = this;
        }

		/// <summary>
		/// Returns without running the task if one is already in progress. The finally block clears
		/// IsBusy even if the task throws, so the guard cannot stay locked.
		/// </summary>
		protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
		{
			if (IsBusy)
				return;

			IsBusy = true;

			try
			{
				// ConfigureAwait(true) resumes on the captured UI context, so IsBusy is reset on
				// the same thread that set it.
				await awaitableTask()
					.ConfigureAwait(true);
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

        /// <summary>
        /// Label colours only reflect the current values. Both diameters at 0 means nothing has
        /// been entered yet and stays gray, and that case is tested before the equality check,
        /// which would otherwise turn 0 and 0 red. Equal diameters, one diameter at 0, or a rod
        /// larger than the liner all turn red. For example, liner 5 and rod 2 stays gray.
        /// </summary>
        void Handle_ValueCompleted(object sender, System.EventArgs args)
        {
            double linerDiameter = Convert.ToDouble(LinerDiameterTextBox.Value);
            double rodDiameter = Convert.ToDouble(RodDiameterTextBox.Value);
            double strokeLength = Convert.ToDouble(StrokeLengthTextBox.Value);

            if (linerDiameter == 0 && rodDiameter == 0)
            {
                LinerDiameterText.TextColor = Color.DarkGray;
                RodDiameterText.TextColor = Color.DarkGray;
            }
            else if (linerDiameter == rodDiameter)
            {
                LinerDiameterText.TextColor = Color.Red;
                RodDiameterText.TextColor = Color.Red;
            }
            else if (linerDiameter == 0 | rodDiameter == 0)
            {   
                LinerDiameterText.TextColor = Color.Red;
                RodDiameterText.TextColor = Color.Red;
            }
            else if (linerDiameter > rodDiameter)
            {
                LinerDiameterText.TextColor = Color.DarkGray;
                RodDiameterText.TextColor = Color.DarkGray;
            }
            else if(linerDiameter < rodDiameter)
            {
                LinerDiameterText.TextColor = Color.Red;
                RodDiameterText.TextColor = Color.Red;
            }

            // A stroke length of 0 is flagged on its own, whatever the diameters are.
            if (strokeLength == 0)
            {
                StrokeLengthText.TextColor = Color.Red;
            }
            else
            {
                StrokeLengthText.TextColor = Color.DarkGray;
            }

            // This runs even when fields are red. ComputePumpOutput shows 0 for a zero input or a
            // rod not smaller than the liner.
            ComputePumpOutput();
				
		}

        /// <summary>
        /// Recomputes the result box from the current text box values each time it is called. It
        /// has no state of its own apart from the shared units object.
        /// </summary>
        void ComputePumpOutput()
        {
           // Discharge Capacity: volume output for each stroke of the pump section (gpm/1 spm)
            // parms 
            double duplexConstant = 0.000162;
            double pumpOutput = 0;
            double convertLength = units.LengthToImperialInch[units.LengthUnit];
            double convertVolume = units.VolumeToImperial[units.VolumeUnit];
                  
            // Input values 
            double linerDiameter = Convert.ToDouble(LinerDiameterTextBox.Value);
            double rodDiameter = Convert.ToDouble(RodDiameterTextBox.Value);
            double strokeLength = Convert.ToDouble(StrokeLengthTextBox.Value);
            double pumpEfficiency = Convert.ToDouble(PumpEfficiencyTextBox.Value);

            // A zero input, or a rod not smaller than the liner, gives no output and shows 0.
            if ((linerDiameter != 0) & (rodDiameter != 0) & (strokeLength != 0) & (pumpEfficiency != 0) & (linerDiameter > rodDiameter))
            {
                // Lengths are converted to inches before squaring and the result is scaled by the
                // volume factor. Example with both factors at 1: liner 6, rod 2, stroke 12 and
                // efficiency 100 give 0.000162 * (2*36 - 4) * 12 = 0.132192, shown as 0.132.
                pumpOutput = ((pumpEfficiency/100) * duplexConstant * ((2 * Math.Pow((linerDiameter * convertLength), 2)) - (Math.Pow((rodDiameter * convertLength), 2)))) * (strokeLength * convertLength);
                PumpOutputTextBox.Text = Math.Round(pumpOutput*convertVolume, 3).ToString();
            }
            else
            {
                PumpOutputTextBox.Text = "0";
            }
        }

        /// <summary>
        /// All lengths are converted to inches first. Each loop then sets the varied input directly
        /// to the loop index, so it runs over whole inches. Each point holds the scaled output
        /// first and the varied value second, divided back into the user's length unit. Points are
        /// appended without clearing, so Handle_SelectionChanged clears them when tab 0 is
        /// selected.
        /// </summary>
        void ComputePlotResults()
        {
            // Discharge Capacity: volume output for each stroke of the pump section (gpm/1 spm)
            // parms 
            double duplexConstant = 0.000162;
            double pumpOutput = 0;
            double convertLength = units.LengthToImperialInch[units.LengthUnit];
            double convertVolume = units.VolumeToImperial[units.VolumeUnit];

            // Input values 
            double linerDiameter = Convert.ToDouble(LinerDiameterTextBox.Value) * convertLength;
            double rodDiameter = Convert.ToDouble(RodDiameterTextBox.Value) * convertLength;
            double strokeLength = Convert.ToDouble(StrokeLengthTextBox.Value) * convertLength;
            double pumpEfficiency = Convert.ToDouble(PumpEfficiencyTextBox.Value);
            string radialSelected = SelectedRadialButton();

            // Assumes the first tab's content is an SfChart. Any other view makes this cast throw
            // InvalidCastException.
            SfChart chart = (SfChart)stackTabView.Children[0];

            switch (radialSelected)
            {
                case "LinerDiameterRadial":
                    if ((rodDiameter != 0) & (strokeLength != 0) & (pumpEfficiency != 0))
                    {
                        // Liner diameter runs from 0 to 14 inches, and only values above the rod
                        // are kept. For example, a 2 inch rod gives points at 3 to 14, which is 12
                        // points.
                        for (int i = 0; i < 15; i++)
                        {
                            linerDiameter = i;
                            if (linerDiameter > rodDiameter) // test for digenerate condition
                            {
                                pumpOutput = ((pumpEfficiency / 100) * duplexConstant * ((2 * Math.Pow(linerDiameter, 2)) - (Math.Pow(rodDiameter, 2)))) * strokeLength;
                                chartData.DuplexPumpResults.Add(new DataPoint(pumpOutput * convertVolume, linerDiameter / convertLength,0));
                            }
                        }
                        ChartSeries.Label = "Liner Dia";
                        chart.SecondaryAxis.Title.Text = "Liner Diameter (" + units.LengthUnit + ")";
                    }
                    break;

                case "RodDiameterRadial":
                    if ((linerDiameter != 0) & (strokeLength != 0) & (pumpEfficiency != 0))
                    {
                        // Rod diameter runs from 0 to 19 inches, and only values below the liner
                        // are kept.
                        for (int i = 0; i < 20; i++)
                        {
                            rodDiameter = i;
                            if (linerDiameter > rodDiameter) // test for digenerate condition
                            {
                                pumpOutput = ((pumpEfficiency / 100) * duplexConstant * ((2 * Math.Pow(linerDiameter, 2)) - (Math.Pow(rodDiameter, 2)))) * strokeLength;
                                chartData.DuplexPumpResults.Add(new DataPoint(pumpOutput * convertVolume, rodDiameter / convertLength, 0));
                            }
                        }
                        ChartSeries.Label = "Rod Dia";
                        chart.SecondaryAxis.Title.Text = "Rod Diameter (" + units.LengthUnit + ")";
                    }
                    break;

                case "StrokeLengthRadial":
                    if ((linerDiameter != 0) & (rodDiameter != 0) & (pumpEfficiency != 0))
                    {
                        // Stroke length runs from 0 to 14 inches. The diameter check does not
                        // depend on i, so either all 15 points are added or none are.
                        for (int i = 0; i < 15; i++)
                        {
                            strokeLength = i;
                            if (linerDiameter > rodDiameter) // test for digenerate condition
                            {
                                pumpOutput = ((pumpEfficiency / 100) * duplexConstant * ((2 * Math.Pow(linerDiameter, 2)) - (Math.Pow(rodDiameter, 2)))) * strokeLength;
                                chartData.DuplexPumpResults.Add(new DataPoint(pumpOutput * convertVolume, strokeLength / convertLength, 0));
                            }
                        }
                        ChartSeries.Label = "Stroke Length";
                        chart.SecondaryAxis.Title.Text = "Stroke Length (" + units.LengthUnit + ")";
                    }
                    break;

                case "PumpEfficiencyRadial":
                    if ((linerDiameter != 0) & (rodDiameter != 0) & (strokeLength != 0))
                    {
                        // Efficiency steps 0, 10, … 100, which gives 11 points. Here the series
                        // label and axis title are set inside the check, so they stay unchanged
                        // when the liner is not larger than the rod.
                        for (int i = 0; i < 101; i = i + 10)
                        {
                            pumpEfficiency = i;
                            if (linerDiameter > rodDiameter) // test for digenerate condition
                            {
                                pumpOutput = ((pumpEfficiency / 100) * duplexConstant * ((2 * Math.Pow(linerDiameter, 2)) - (Math.Pow(rodDiameter, 2)))) * strokeLength;
                                chartData.DuplexPumpResults.Add(new DataPoint(pumpOutput * convertVolume, pumpEfficiency, 0));
                                ChartSeries.Label = "Efficiency";
                                chart.SecondaryAxis.Title.Text = "Pump Efficiency %";
                            }
                        }
                    }
                    break;

                // With no input selected, nothing is plotted.
                case "PumpOutputRadial":
                    break;
            }
        }

        /// <summary>
        /// Checks the buttons in a fixed order, so the first checked one wins. If none is checked
        /// it falls back to PumpOutputRadial, which adds no points.
        /// </summary>
        string SelectedRadialButton()
        {
            if (LinerDiameterRadial.IsChecked == true)
                return "LinerDiameterRadial";
            else if (RodDiameterRadial.IsChecked == true)
                return "RodDiameterRadial";
            else if (StrokeLengthRadial.IsChecked == true)
                return "StrokeLengthRadial"; 
            else if (PumpEfficiencyRadial.IsChecked == true)
                return "PumpEfficiencyRadial";
            else
                return "PumpOutputRadial";

        }

        void RadioButton_StateChanged(object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
        {

        }

        /// <summary>
        /// Resets the form so that ComputePumpOutput's zero checks would give 0. Efficiency goes
        /// back to 100 rather than 0, and no input is selected for plotting.
        /// </summary>
        void OnTapDeleteBin(object sender, System.EventArgs e)
        {
            LinerDiameterTextBox.Value = 0;
            RodDiameterTextBox.Value = 0;
            StrokeLengthTextBox.Value = 0;
            PumpEfficiencyTextBox.Value = 100;
            PumpOutputTextBox.Text = "0";
            PumpOutputRadial.IsChecked = true;
            LinerDiameterText.TextColor = Color.DarkGray;
            RodDiameterText.TextColor = Color.DarkGray;
            StrokeLengthText.TextColor = Color.DarkGray;
        }

        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            int tabSelected = e.Index;
            // Tab 0 clears the points built for the chart, and tab 1 rebuilds them from the
            // current inputs.
            if (tabSelected == 0) chartData.DuplexPumpResults.Clear();
            if (tabSelected == 1) ComputePlotResults();
        }
    }
}
