/*
 * Lets the user bound a nozzle-size range with two pickers shown in 1/32" or millimetres, enter a
 * nozzle count and a target total flow area, and search for nozzle combinations. Results go into
 * the app-wide NearestNozzle collection, which the page's list view shows directly. On each
 * completed entry, the target is converted to square inches. If even every nozzle at the largest
 * allowed size falls short of it, the page shows "No Solution"; otherwise it calls
 * CalculateNozzlePossibilities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfPicker.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BitTFAToNozzle : ContentPage
    {
        public bool IsBusy { get; set; }

        public DrillingUnits units { get; set; }

        public IList<Nozzle> ResultNozzleList { set; get; }

        private App app = (App)Application.Current;


        public BitTFAToNozzle()
        {
            InitializeComponent();
            this.units = new DrillingUnits();
            this.units = app.drillingUnits;

            // The shared collection may hold results from an earlier visit, so it is emptied
            // before binding.
            app.NearestNozzle.Clear();
            listView.ItemsSource = app.NearestNozzle;

            for (int i = 0; i < nozzleListDisplayRangeImp.Count(); i++)
            {
                // Each imperial size maps by index to a metric one, so 16 becomes 16 / 32 * 25.4 =
                // 12.7 mm.
                nozzleListDisplayRangeMet[i] = Math.Round(((nozzleListDisplayRangeImp[i] / 32.0 * 25.4)), 2); ///converting from 1/32" to mm.
            }

            if (units.NozzleSizeUnit == units.NozzleSizeUnitsArray[0])
            {
                //UNIT - INCH
                TFAFromPicker.ItemsSource = nozzleListDisplayRangeImp;
                TFAToPicker.ItemsSource   = nozzleListDisplayRangeImp;
            }
            else
            {
                //UNIT - METRIC/
                TFAFromPicker.ItemsSource = nozzleListDisplayRangeMet;
                TFAToPicker.ItemsSource = nozzleListDisplayRangeMet;
            }

            TFAFromPicker.SelectedIndex = 7;
            TFAToPicker.SelectedIndex = 19;

            this.BindingContext = this;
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
        /// Any call made while another is running returns at once, so a repeated back tap cannot
        /// pop twice. The finally block clears the flag even if the task throws.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            try { await awaitableTask(); }
            finally { IsBusy = false; }
        }

        private void OnClickedBTFAFromButton(object sender, EventArgs arg)
        {
            TFAFromPicker.IsOpen = true;
        }

        private void OnClickedBTFAToButton(object sender, EventArgs arg)
        {
            TFAToPicker.IsOpen = true;
        }

        private void Handle_ValueCompleted(object sender, EventArgs args)
        {
            app.NearestNozzle.Clear();
            TestNozzleRangeSelection();

            int numbNozzle = Convert.ToInt32(NozzleQuantityTextBox.Value);
            double targetTFA = Convert.ToDouble(TargetTFATextBox.Value);
            double testTFA = 2.0 / 1000.0; /// arbitrary small number
            double convergeLimit = 2.0 / 1000.0; /// arbitrary small number

            // Metric areas are in mm², and 645.16 mm² is one square inch, so 645.16 becomes 1.000.
            if (units.AreaUnit == units.AreaUnitsArray[1])
            {
                //UNIT - METRIC
                targetTFA = Convert.ToDouble(TargetTFATextBox.Value);
                ///Convert back to imperial.
                targetTFA = Math.Round((targetTFA / 645.160041626), 3);
            }
         
            int TFASelectedIndex = Convert.ToInt32(TFAToPicker.SelectedIndex);
            // The index is looked up in the imperial list in both unit modes, since the metric
            // list shares its indices.
            int selectedNozzle = nozzleListDisplayRangeImp[TFASelectedIndex]; ///This is in 1/32"...
            double InitialTFACheck = CalculateTFA(numbNozzle, selectedNozzle);
            // A solution needs the target to be below the area of all nozzles at the largest
            // allowed size.
            if (targetTFA < (InitialTFACheck))
            {
                //Only include nozzles that equal or less than selected nozzle size in TFA menu
                CalculateNozzlePossibilities(numbNozzle, targetTFA, testTFA, convergeLimit);
            }
            else
            {
                FinalTFALabel.Text = "No Solution";
            }

        }

        private double CalculateTFA(int NumberOfNozzles, double nozzleSize)
        {
            try
            {
                // Sizes are in 1/32", so three 12/32" nozzles give 0.7854 * 3 * 0.375² ≈ 0.331
                // in².
                double TFA = ((Math.PI / 4.0) * NumberOfNozzles * Math.Pow((nozzleSize / 32.0), 2));
                return TFA;
            }
            catch(Exception ex)
            {
                return 0;
            }
        }
    }
}
