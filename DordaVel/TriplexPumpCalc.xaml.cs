/*
 * Computes triplex pump output from liner diameter, stroke length and efficiency, and plots output
 * against one swept input. Lengths are converted with factors from the app-wide DrillingUnits, and
 * results are scaled by a volume factor looked up for the current volume unit. Editing a value
 * recolours zero inputs and recomputes the output. Selecting tab 1 appends sweep points to
 * chartData.DuplexPumpResults, and selecting tab 0 clears them. IsBusy stops repeated back-arrow
 * taps from starting another pop.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TriplexPumpCalc : PumpOutputPage
    {
        public DrillingUnits units { get; set; }
        public ChartData chartData { get; set; }
        public ChartData chartPoint { get; set; }
        App app = (App)Application.Current;
        public TriplexPumpCalc()
        {
            InitializeComponent();

            units = new DrillingUnits();
            // The page uses the application's shared units object, so the lookups below follow
            // whatever LengthUnit and VolumeUnit it currently holds.
            units = app.drillingUnits;
            chartData = new ChartData();
            chartPoint = new ChartData();

            // XAML bindings resolve against this page's units, chartData and chartPoint
            // properties.
            BindingContext = this;

        }

        /// <summary>
        /// Returns at once while another task is running, and the finally block clears IsBusy even
        /// if the task throws, so a failed pop does not block later taps.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            if (IsBusy) return;
            IsBusy = true;
            try { await awaitableTask(); }
            finally { IsBusy = false; }
        }

        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        void Handle_ValueCompleted(object sender, System.EventArgs args)
        {
            double linerDiameter = Convert.ToDouble(LinerDiameterTextBox.Value);
            double strokeLength = Convert.ToDouble(StrokeLengthTextBox.Value);

            // A zero value turns its label red to flag a missing input, but the output is still
            // recomputed. Efficiency is not checked here, although a zero efficiency also gives an
            // output of 0.
            if (linerDiameter == 0)
            {
                LinerDiameterText.TextColor = Color.Red;
            }
            else
                LinerDiameterText.TextColor = Color.DarkGray;
            if (strokeLength == 0)
            {
                StrokeLengthText.TextColor = Color.Red;
            }
            else
                StrokeLengthText.TextColor = Color.DarkGray;

            ComputePumpOutput();
        }

        private void ComputePumpOutput()
        {
            double C = 243.0e-6;      //triplex constant
            double q = 0;    // volume of fluid

            // Both factors are looked up on every call, so a change of units takes effect on the
            // next computation.
            double dFactor = units.LengthToImperialInch[units.LengthUnit];
            double volFactor = units.VolumeToImperial[units.VolumeUnit];

            double linerDia = Convert.ToDouble(LinerDiameterTextBox.Value);
            double strokeLength = Convert.ToDouble(StrokeLengthTextBox.Value);
            double efficiency = Convert.ToDouble(PumpEfficiencyTextBox.Value);

            // If any input is zero, the output shows 0.
            if ((linerDia != 0) & (strokeLength != 0) & (efficiency != 0))
            {
                // Lengths are scaled to inches inside the formula. For example, a 6 in liner, a 12
                // in stroke, 100% efficiency and both factors 1 give 243e-6 * 36 * 12 = 0.104976,
                // which is displayed as 0.105.
                q = (efficiency / 100.0) * C * Math.Pow(linerDia * dFactor, 2) * strokeLength * dFactor;
                PumpOutputTextBox.Text = Math.Round((q * volFactor), 3).ToString();
            }
            else
                PumpOutputTextBox.Text = "0";
        }

        private void ComputePlotResults()
        {

            double C = 243.0e-6;      //triplex constant
            double q = 0;    // output/Report Volume of fluid

            double dFactor = units.LengthToImperialInch[units.LengthUnit];
            double volFactor = units.VolumeToImperial[units.VolumeUnit];

            // Unlike ComputePumpOutput, the inputs are scaled to inches up front. The swept
            // variable is later overwritten by the raw loop counter.
            double linerDia = Convert.ToDouble(LinerDiameterTextBox.Value) * dFactor;
            double strokeLength = Convert.ToDouble(StrokeLengthTextBox.Value) * dFactor;
            double efficiency = Convert.ToDouble(PumpEfficiencyTextBox.Value);

            // Get radial button selection
            string sel = SelectedRadialButton();

            // The chart is taken to be the first child of stackTabView.
            SfChart chart = (SfChart)stackTabView.Children[0];

            switch (sel)
            {
                case "LinerDiameterRadial":
                    // If another input is zero, no points are added and the axis title and series
                    // label stay unchanged.
                    if ((strokeLength == 0) || (efficiency == 0)) break;
                    // Sweeps 0 to 14 inches. Dividing by dFactor returns each value to the display
                    // length unit.
                    for (int i = 0; i < 15; i++)
                    {
                        linerDia = i;
                        q = (efficiency / 100.0) * C * Math.Pow(linerDia, 2) * strokeLength;
                        chartData.DuplexPumpResults.Add(new DataPoint(q * volFactor, linerDia / dFactor, 0));
                    }
                    ChartSeries.Label = "Liner Dia";
                    chart.SecondaryAxis.Title.Text = "Liner Diameter (" + units.LengthUnit + ")";
                    break;
                case "StrokeLengthRadial":
                    if ((linerDia == 0) || (efficiency == 0)) break;
                    for (int i = 0; i < 15; i++)
                    {
                        strokeLength = i;
                        q = (efficiency / 100.0) * C * Math.Pow(linerDia, 2) * strokeLength;
                        chartData.DuplexPumpResults.Add(new DataPoint(q * volFactor, strokeLength / dFactor, 0));
                    }
                    ChartSeries.Label = "Stroke Length";
                    chart.SecondaryAxis.Title.Text = "Stroke Length (" + units.LengthUnit + ")";
                    break;
                case "PumpEfficiencyRadial":
                    if ((linerDia == 0) || (strokeLength == 0)) break;
                    // Eleven points are plotted, from 0 to 100 percent in steps of 10. Efficiency
                    // is a percentage, so it needs no length conversion.
                    for (int i = 0; i < 110; i = i + 10)
                    {
                        efficiency = i;
                        q = (efficiency / 100.0) * C * Math.Pow(linerDia, 2) * strokeLength;
                        chartData.DuplexPumpResults.Add(new DataPoint(q * volFactor, efficiency, 0));
                        ChartSeries.Label = "Efficiency";
                        chart.SecondaryAxis.Title.Text = "Pump Efficiency %";
                    }
                    break;
                // This case adds no points. Because SelectedRadialButton falls back to this value,
                // having no radio button checked also leaves the chart empty.
                case "PumpOutputRadial":

                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Buttons are checked in a fixed order, so if more than one is checked, the first one
        /// found wins.
        /// </summary>
        private string SelectedRadialButton()
        {
            if (LinerDiameterRadial.IsChecked == true)
                return "LinerDiameterRadial";
            if (StrokeLengthRadial.IsChecked == true)
                return "StrokeLengthRadial";
            if (PumpEfficiencyRadial.IsChecked == true)
                return "PumpEfficiencyRadial";
            if (PumpOutputRadial.IsChecked == true)
                return "PumpOutputRadial";

            return "PumpOutputRadial";
        }

        void RadioButton_StateChanged(object sender, Syncfusion.XForms.Buttons.StateChangedEventArgs e)
        {

        }

        void OnTapDeleteBin(object sender, System.EventArgs e)
        {
            // Set Defaults
            LinerDiameterTextBox.Value = 0;
            StrokeLengthTextBox.Value = 0;
            // Efficiency resets to 100 rather than 0, so a new entry only needs diameter and
            // stroke length. Chart points are not cleared here.
            PumpEfficiencyTextBox.Value = 100;
            PumpOutputTextBox.Text = "0";
            PumpOutputRadial.IsChecked = true;

            LinerDiameterText.TextColor = Color.DarkGray;
            StrokeLengthText.TextColor = Color.DarkGray;
        }

        /// <summary>
        /// Points are only appended in ComputePlotResults. Clearing them on tab 0 lets the next
        /// visit to tab 1 redraw from an empty list instead of adding duplicates. Other tab indices
        /// do nothing.
        /// </summary>
        void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            int Index = e.Index;

            if (Index == 0)
            {
                chartData.DuplexPumpResults.Clear();
            }
            if (Index == 1)
            {
                ComputePlotResults();
            }            
        }
    }
}
