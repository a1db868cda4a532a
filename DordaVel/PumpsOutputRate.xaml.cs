/*
 * Builds a table of mud-pump output against strokes per minute for the pumps held on the shared
 * App object, and shows or hides the grid, units label, tab view and chart image depending on
 * whether any pumps exist. Each time the page appears, OnAppearing sets which per-pump columns are
 * visible from the pump count, then ComputeStrokes rebuilds the rows from 10 to 150 SPM and sets
 * the chart's output-axis tick interval. Navigation handlers run through RunIsBusyTaskAsync, so a
 * tap made while a push or pop is still running is ignored. The delete handler clears the App's
 * pump list as well as the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using Syncfusion.XForms.TabView;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PumpsOutputRate : ContentPage
    {
        /// <summary>
        /// Backing list for the grid. The grid keeps the instance given in the constructor, so rows
        /// are changed in place by clearing and adding rather than by assigning a new collection.
        /// </summary>
        ObservableCollection<PumpSPMResults> pumpSPMResults;
        App app = (App)Application.Current; //Newly created app obj to allow it to invoke methods from App.xaml.cs

        /// <summary>
        /// Guard flag that only RunIsBusyTaskAsync sets and clears.
        /// </summary>
        public bool IsBusy
        { get; set; }

        public ObservableCollection<PumpSPMResults> pumpSPMResultsCollection
        {
            get => pumpSPMResults;
            set
            {
                if (pumpSPMResults != value)
                {
                    pumpSPMResults = value;
                }
            }
        }

        public DrillingUnits units
        { get; set; }

        public ChartSettings chartSettings
        { get; set; }


        public PumpsOutputRate()
        {
            InitializeComponent();
            units = new DrillingUnits();
            // Units come from App, so the conversion tables and the selected volume unit are
            // shared with other pages.
            units = app.drillingUnits;

            pumpSPMResults = new ObservableCollection<PumpSPMResults>();
            // Bound once here; later Clear and Add calls reach the grid through the collection's
            // change notifications.
            dataGrid.ItemsSource = this.pumpSPMResultsCollection;
            // The bit pages' chart settings, whose ticks are set for this chart: the SPM axis
            // steps as the table does, the output axis in tenths of the total at 150 SPM.
            chartSettings = new ChartSettings();
            chartSettings.intervalTicksFlow = 10;

            // SPM shows as whole numbers and outputs with two decimals, matching the rounding done
            // in ComputeStrokes.
            this.SPMColumn.Format = "N0";
            this.TotalColumn.Format = "N2";
            this.PumpOneColumn.Format = "N2";
            this.PumpTwoColumn.Format = "N2";
            this.PumpThreeColumn.Format = "N2";
            this.PumpFourColumn.Format = "N2";

            // Lets the XAML bind to this page's own properties, such as units and chartSettings.
            BindingContext = this;
        }

        //Busy Indicator
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // A second call while one is still running returns at once, so a double tap on the
            // back arrow pops only one page.
            if (IsBusy)
                return;

            IsBusy = true;

            try
            {
                await awaitableTask();
            }
            finally
            {
                // Reset in finally so that a failed navigation does not leave the page ignoring
                // every later tap.
                IsBusy = false;
            }
        }

        //Back to past screen
        private async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        private async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        private void OnTappedAddNozzle(object sender, EventArgs arg)
        {
        }

        private void Handle_SelectionChanged(object sender, Syncfusion.XForms.TabView.SelectionChangedEventArgs e)
        {
            int selectedIndex = e.Index;
        }

        private async void OnTappedPumpSetup(object sender, EventArgs e)
        {
            await RunIsBusyTaskAsync(_ManagePump);
        }

        private async Task _ManagePump()
        {
            await Navigation.PushAsync(new PumpsOutputManage());
        }

        private void OnTapDeleteBin(object sender, EventArgs e)
        {
            // Hides the views and empties both the App's pump list and the rows, so the next
            // OnAppearing takes the no-pumps branch.
            dataGrid.IsVisible = false;
            PumpingRateUnitsLabel.IsVisible = false;
            stackTabView.IsVisible = false;
            Chart.ImageSource = "ChartDisabled.png";
            app.mudPumps.Clear();
            pumpSPMResultsCollection.Clear();
        }

        void ComputeStrokes()
        {
            // With no pumps, the existing rows and the tick interval are left unchanged.
            if(app.mudPumps.Count() == 0)
            {
                return;
            }

            // Number of Columns
            int totalColumns = 2 + app.mudPumps.Count();

            // Each array is one row: index 0 is SPM, 1 is the total, and 2 onward holds each pump
            // in list order.
            IList<double[]> mudPumpPPMList = new List<double[]>();
            mudPumpPPMList.Clear();

            pumpSPMResultsCollection.Clear();

            double lengthConversionFactor;
            // Output is computed from inch-based lengths and converted to the selected volume unit
            // only when stored.
            double volumeConversionFactor = units.VolumeToImperial[units.VolumeUnit];

            // Iterate SPM from 10 to 150
            for (int stroke = 10; stroke < 160; stroke += 10)
            {
                // Result for each iteration
                double[] matrix = new double[totalColumns];

                // Reset the results
                for (int i = 0; i < totalColumns; i++)
                {
                    matrix[i] = 0.0;
                }

                // Add SPM
                matrix[0] = stroke;

                // Add GPM
                int pumpIndex = 1;
                // pumpIndex advances for every pump, valid or not, so each pump keeps its column
                // position; a pump that is skipped leaves 0 there and adds nothing to the total.
                foreach (MudPumps mp in app.mudPumps)
                {
                    double linerSize = mp.LinerSize;
                    double rodSize = mp.RodSize;
                    double strokeLength = mp.StrokeLength;
                    double efficiency = mp.Efficiency;
                    // Each pump's sizes are in the length unit it was entered in.
                    lengthConversionFactor = units.LengthToImperialInch[mp.CurrentUnit];
                    double computedResult = 0.0;

                    // Type is matched by exact string; any other value leaves that pump's output
                    // at 0.
                    if (mp.PumpType == "Duplex")
                    {
                        double constant = 0.000162;
                        // A zero in any field needed by the formula skips the pump rather than
                        // producing a zero or negative volume.
                        if (linerSize == 0.0 || rodSize == 0.0 || strokeLength == 0.0 || efficiency == 0.0)
                        {
                            // Invalid entries
                        }
                        else
                        {
                            // Efficiency fraction × 0.000162 × (2·liner² − rod²) × stroke length ×
                            // SPM, with lengths in inches. Example with factors of 1: liner 6, rod
                            // 2, stroke 16, efficiency 100 at 10 SPM gives 0.000162 × 68 × 16 × 10
                            // = 1.76256.
                            computedResult = (efficiency / 100) * constant * ((2 * Math.Pow(linerSize * lengthConversionFactor, 2)) - (Math.Pow(rodSize * lengthConversionFactor, 2))) * strokeLength * lengthConversionFactor * stroke;
                            // The total is rounded after each pump is added, so it can differ by a
                            // hundredth from the sum of the rounded pump columns.
                            matrix[1] = Math.Round((matrix[1] + computedResult * volumeConversionFactor), 2);
                            matrix[pumpIndex + 1] = Math.Round((computedResult * volumeConversionFactor), 2);
                        }
                    }
                    else if (mp.PumpType == "Triplex")
                    {
                        double constant = 0.000243;
                        if (linerSize == 0.0 || strokeLength == 0.0 || efficiency == 0.0)
                        {
                            // Invalid entries
                        }
                        else
                        {
                            // Efficiency fraction × 0.000243 × liner² × stroke length × SPM, with
                            // no rod term. Example: liner 6, stroke 12, efficiency 100 at 100 SPM
                            // gives 0.000243 × 36 × 12 × 100 = 10.4976, stored as 10.50.
                            computedResult = (efficiency / 100) * constant * (Math.Pow(linerSize * lengthConversionFactor, 2)) * strokeLength * lengthConversionFactor * stroke;
                            matrix[1] = Math.Round((matrix[1] + computedResult * volumeConversionFactor), 2);
                            matrix[pumpIndex + 1] = Math.Round((computedResult * volumeConversionFactor), 2);
                        }
                    }

                    pumpIndex = pumpIndex + 1;
                }

                // Add result from computation
                mudPumpPPMList.Add(matrix);

                // Width is 2 plus the pump count, so cases 3 to 6 cover one to four pumps. With
                // more than four pumps the default case adds no row, though the array is still
                // kept in mudPumpPPMList.
                var colCount = matrix.Count();
                switch (colCount)
                {
                    case 3:
                        // Columns for pumps that do not exist are filled with 0.0.
                        pumpSPMResults.Add(new PumpSPMResults { SPM = matrix[0], TotalPumpOutput = matrix[1], PumpOne = matrix[2], PumpTwo = 0.0, PumpThree = 0.0, PumpFour = 0.0});
                        break;
                    case 4:
                        pumpSPMResults.Add(new PumpSPMResults { SPM = matrix[0], TotalPumpOutput = matrix[1], PumpOne = matrix[2], PumpTwo = matrix[3], PumpThree = 0.0, PumpFour = 0.0 });
                        break;
                    case 5:
                        pumpSPMResults.Add(new PumpSPMResults { SPM = matrix[0], TotalPumpOutput = matrix[1], PumpOne = matrix[2], PumpTwo = matrix[3], PumpThree = matrix[4], PumpFour = 0.0 });
                        break;
                    case 6:
                        pumpSPMResults.Add(new PumpSPMResults { SPM = matrix[0], TotalPumpOutput = matrix[1], PumpOne = matrix[2], PumpTwo = matrix[3], PumpThree = matrix[4], PumpFour = matrix[5] });
                        break;
                    default:
                        break;
                }
            }
            // The last array is the 150 SPM row, so the interval is a tenth of the peak total
            // rounded up. For example, a total of 234.5 gives 24, and a total of 0 gives 0.
            chartSettings.intervalTicksImpact = Math.Ceiling(mudPumpPPMList.Last()[1] / 10);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The views are shown only when at least one pump exists.
            if(app.mudPumps.Count() > 0)
            {
                dataGrid.IsVisible = true;
                PumpingRateUnitsLabel.IsVisible = true;
                Chart.ImageSource = "Chart.png";
                stackTabView.IsVisible = true;
            }
            else
            {
                dataGrid.IsVisible = false;
                PumpingRateUnitsLabel.IsVisible = false;
                stackTabView.IsVisible = false;
                Chart.ImageSource = "ChartDisabled.png";
            }

            // Shows one column per pump. A count above four matches no case and leaves the columns
            // as they were last set.
            switch (app.mudPumps.Count())
            {
                case 0:
                    PumpOneColumn.IsHidden = true;
                    PumpTwoColumn.IsHidden = true;
                    PumpThreeColumn.IsHidden = true;
                    PumpFourColumn.IsHidden = true;
                    break;
                case 1:
                    PumpOneColumn.IsHidden = false;
                    PumpTwoColumn.IsHidden = true;
                    PumpThreeColumn.IsHidden = true;
                    PumpFourColumn.IsHidden = true;
                    break;
                case 2:
                    PumpOneColumn.IsHidden = false;
                    PumpTwoColumn.IsHidden = false;
                    PumpThreeColumn.IsHidden = true;
                    PumpFourColumn.IsHidden = true;
                    break;
                case 3:
                    PumpOneColumn.IsHidden = false;
                    PumpTwoColumn.IsHidden = false;
                    PumpThreeColumn.IsHidden = false;
                    PumpFourColumn.IsHidden = true;
                    break;
                case 4:
                    PumpOneColumn.IsHidden = false;
                    PumpTwoColumn.IsHidden = false;
                    PumpThreeColumn.IsHidden = false;
                    PumpFourColumn.IsHidden = false;
                    break;
            }

            // Recomputed on every appearance, so pump changes made on PumpsOutputManage show once
            // that page is popped.
            ComputeStrokes();
        }

    }
}
