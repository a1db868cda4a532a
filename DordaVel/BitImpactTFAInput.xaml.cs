/*
 * A Xamarin.Forms page that edits a list of nozzles, each a quantity and a size, and shows their
 * total flow area. The constructor converts every listed nozzle to the app's current nozzle size
 * unit, binds the list to the list view, and fills the Syncfusion picker with imperial or metric
 * sizes. Adding a nozzle through the picker, deleting one, or the page appearing recomputes the
 * total into totalTFALabel. The back arrow parses that label, hands a valid total to the storeTFA
 * callback, then pops the page.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BitImpactTFAInput : ContentPage
	{
        public DrillingUnits units { get; set; }
        App app = (App)App.Current;
        // The list this page edits and where its total goes on the way back: the impact page's by
        // default; the nozzle velocity and pressure loss pages pass their own.
        ObservableCollection<NozzleDB> nozzleList;
        Action<double> storeTFA;

		/// <summary>
		/// With no arguments the page edits the app's impact nozzle list and writes its total to
		/// _TFABitImpact.
		/// </summary>
		public BitImpactTFAInput() : this(((App)App.Current).nozzleDBListImpact, tfa => ((App)App.Current)._TFABitImpact = tfa)
		{
		}

		public BitImpactTFAInput(ObservableCollection<NozzleDB> nozzleList, Action<double> storeTFA)
		{
			this.nozzleList = nozzleList;
			this.storeTFA = storeTFA;
			InitializeComponent();
			BitTFAPicker picker = new BitTFAPicker();
            units = new DrillingUnits();
            // The fresh DrillingUnits is replaced at once by the app's shared units object, which
            // bindings reach through BindingContext = this.
            units = app.drillingUnits;
            BindingContext = this;

            foreach(var nozzle in nozzleList)
            {
                // Conversion rewrites the NozzleDB objects inside the passed list, so the caller's
                // list holds the converted sizes afterwards.
                if(nozzle.NozzleUnit != app.drillingUnits.NozzleSizeUnit)
                {
                    double dummy = 1;
                    string dummystring = "mm"; //Not using an enum as it is too difficult to connect it to the nozzleUnit variable for assignment
                    if(nozzle.NozzleUnit == "/32in")
                    {
                        // For example 16 (/32in) gives 0.5 in, and 0.5 / 0.03937 gives 12.7 mm.
                        dummy = Math.Round(((float)nozzle.NozzleSize / 32) / 0.039370078740157, 3); // convert 32th to mm
                        dummystring = "mm";
                    }
                    else
                    {
                        // Metric sizes are looked up in the MetricToImperial table rather than
                        // computed.
                        dummy = units.MetricToImperial[nozzle.NozzleSize];
                        dummystring = "/32in";
                    }

                    nozzle.NozzleSize = dummy;
                    nozzle.NozzleUnit = dummystring;
                }
            }

            listViewNozzleDB.ItemsSource = nozzleList;

            if(app.drillingUnits.NozzleSizeUnit == "/32in")
            {
                NozzlePicker.ItemsSource = picker.NozzleImperial;
            }
            else
            {
                NozzlePicker.ItemsSource = picker.NozzleMetric;
            }
            
            NozzlePicker.ColumnHeaderText = picker.Headers;
            NozzlePicker.HeaderText = picker.HeaderText;
        }

        /// <summary>
        /// While IsBusy is set, further calls return at once, so repeated taps cannot start a
        /// second pop; the finally block clears the flag even if the task throws.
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
                IsBusy = false;
            }
        }
        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        async Task _BackArrow()
        {
            double dummy = 0, MaxArea = 1;
            if (app.drillingUnits.AreaUnit == "in^2")
                MaxArea = 7.854; //Max value is in inch. If mm is selected, 5068 becomes a limit. 
                else
                MaxArea = 5068;

            // An "Invalid" or empty label parses to 0, so a zero or over-limit total leaves the
            // earlier stored TFA unchanged.
            double.TryParse(totalTFALabel.Text, out dummy);
            if (dummy != 0 && dummy <= MaxArea)
                storeTFA(dummy);
            await Navigation.PopAsync();
        }

        void OnTappedAddNozzle(object sender, EventArgs arg)
        {
            NozzlePicker.IsOpen = true;
        }

        void OnPressedDone(object sender, EventArgs arg)
        {
            List<double> list = new List<double>();
            // The picker's selection holds one value per column, read in order as quantity then
            // size; an item that fails to parse becomes 0.
            ObservableCollection<object> SelectedItem = (sender as Syncfusion.SfPicker.XForms.SfPicker).SelectedItem as ObservableCollection<object>;

            double value = 0;
            foreach (object item in SelectedItem)
            {
                double.TryParse(item.ToString(), out value);
                list.Add(value);
            }
            // The new nozzle is tagged with the current unit, so the constructor will not convert
            // it the next time the page opens.
            nozzleList.Add(new NozzleDB { NozzleQuantity = list[0], NozzleSize = list[1], NozzleUnit = app.drillingUnits.NozzleSizeUnit });

            CalculateTFAStored();
        }

        async void OnTappedDeleteEntry(object sender, EventArgs args)
        {
            bool confirm = await DisplayAlert("Confirm Delete", "Do you really want to delete?", "Yes", "No");
            if (confirm == true)
            {
                var nozzle = (sender as BoxView).BindingContext as NozzleDB;
                nozzleList.Remove(nozzle);
                CalculateTFAStored();
            }
        }

        /// <summary>
        /// Sums pi * d^2 / 4 * quantity over all nozzles, dividing /32in sizes by 32 first to get
        /// inches. For example two 16/32in nozzles give 2 * 0.19635 = 0.3927 in^2, or 253.35 mm^2
        /// after the 645.16 factor.
        /// </summary>
        void CalculateTFAStored()
        {
            double dummy = 0;
            double MaxArea = 1;
            if (app.drillingUnits.AreaUnit == "in^2")
                MaxArea = 7.854; //Max value is in inch. If mm is selected, 5068 becomes a limit. 
            else
                MaxArea = 5068;

            try
            {
                // The colour is reset on each run so that an earlier red "Invalid" does not carry
                // over to a valid total.
                totalTFALabel.TextColor = Color.DarkGreen;
                double FactorDivider = 1, FactorTFAConversion = 1;
                if (app.drillingUnits.NozzleSizeUnit == "/32in")
                    FactorDivider = 32;

                foreach (var item in nozzleList)
                {
                    dummy = dummy + (((item.NozzleSize / FactorDivider) * (item.NozzleSize / FactorDivider) * Math.PI) / 4 * item.NozzleQuantity);
                }

                //Dummy is the calculated TFA wiht initial unit input (nozzlesizeunit)		

                if (app.drillingUnits.NozzleSizeUnit == "/32in" && app.drillingUnits.AreaUnit == "in^2")
                    FactorTFAConversion = 1;
                if (app.drillingUnits.NozzleSizeUnit == "/32in" && app.drillingUnits.AreaUnit == "mm^2")
                    FactorTFAConversion = 645.16;
                // 0.00155 is roughly 1 / 645.16 and turns mm^2 into in^2.
                if (app.drillingUnits.NozzleSizeUnit != "/32in" && app.drillingUnits.AreaUnit == "in^2")
                    FactorTFAConversion = 0.00155;
                if (app.drillingUnits.NozzleSizeUnit != "/32in" && app.drillingUnits.AreaUnit != "in^2")
                    FactorTFAConversion = 1;

                dummy = dummy * FactorTFAConversion;
            }
            catch (Exception)
            {
                // If any step throws, the total shows as 0, which the back arrow then ignores.
                dummy = 0;
            }

            // A total at or above the limit shows "Invalid", which parses to 0 on the way back, so
            // only totals below the limit are stored.
            if (dummy >= MaxArea)
            {
                totalTFALabel.Text = "Invalid";
                totalTFALabel.TextColor = Color.Red;
            }
            else
            {
                totalTFALabel.Text = Math.Round(dummy, 3).ToString(); //Limiting the decimal point to 3                
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Recomputing here makes the label match the list each time the page is shown.
            CalculateTFAStored();
        }
    }
}
