/*
 * Code-behind for a page that edits a shared list of nozzle entries (quantity and size) and shows
 * their total flow area. The constructor first converts any stored nozzle sizes into the app's
 * current size unit and then picks the matching picker options. Adding or deleting an entry
 * changes the app-wide list and then recomputes the total label. Leaving the page parses that
 * label back and stores it on the app only when it is a usable value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BitPowerTFAInput : ContentPage
	{
		public Boolean IsBusy
		{
			get; set;
		}
		public DrillingUnits units { get; set; }
		private App app = ((App)Application.Current);
		public BitPowerTFAInput ()
		{
			InitializeComponent ();

			var tfaPicker = new BitTFAPicker ();
			
			units = new DrillingUnits ();

			units = app.drillingUnits;
			BindingContext = this;

			// Each entry is converted in place, so later area calculations can assume every entry
			// is in the app's current size unit.
			foreach (NozzleDB nozzle in app.nozzleDBListPower){
				if (nozzle.NozzleUnit != app.drillingUnits.NozzleSizeUnit) {
					double newSize = 1.0;
					string newSizeUnit = "mm";
					if (nozzle.NozzleUnit == "/32in") {
						// Size in 32nds is divided by 32 to get inches, then by
						// inches-per-millimetre to get millimetres, e.g. 16/32in gives 0.5 in,
						// which is 12.7 mm.
						newSize = Math.Round ((float)nozzle.NozzleSize / 32f / 0.039370078740157, 3);
						newSizeUnit = "mm";
					} else {
						newSize = units.MetricToImperial [nozzle.NozzleSize];
						newSizeUnit = "/32in";
					}
					nozzle.NozzleSize = newSize;
					nozzle.NozzleUnit = newSizeUnit;
				}
			}
			listViewNozzleDB.ItemsSource = app.nozzleDBListPower;

			if (app.drillingUnits.NozzleSizeUnit == "/32in")
				NozzlePicker.ItemsSource = tfaPicker.NozzleImperial;
			else
				NozzlePicker.ItemsSource = tfaPicker.NozzleMetric;
			
			NozzlePicker.ColumnHeaderText = tfaPicker.Headers;
			NozzlePicker.HeaderText = tfaPicker.HeaderText;
		}

        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            // While one awaited task is running, a second tap returns at once, so the page is not
            // popped twice.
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
			double TFA = 0;
			double MaxArea = 1;
			if(app.drillingUnits.AreaUnit == "in^2"){
				// The millimetre limit, 5068, is about this inch value times 645.16, so both units
				// apply roughly the same cap.
				MaxArea = 7.854;
			}else{
				MaxArea = 5068;
			}
			Double.TryParse(totalTFALabel.Text, out TFA);
			// When the label reads "Invalid", TryParse fails and TFA stays 0, so an out-of-range
			// or zero total is never saved.
			if(TFA != 0 && TFA <= MaxArea){
				app._TFABitPower = TFA;
			}
			await Navigation.PopAsync();
        }

		void OnTappedAddNozzle(object sender, EventArgs arg)
		{
			NozzlePicker.IsOpen = true;
		}

		void OnPressedDone(object sender, EventArgs arg)
		{
			List<double> nozzles = new List<double>();
			// The selected item holds one value per picker column: the first is the quantity and
			// the second is the size.
			ObservableCollection<object> nozzleArr = (sender as Syncfusion.SfPicker.XForms.SfPicker).SelectedItem as ObservableCollection<object>;
			double valueDouble = 0.0;
			foreach (object value in nozzleArr) {
				Double.TryParse(value.ToString(),out valueDouble);
				nozzles.Add(valueDouble);
			}
			app.nozzleDBListPower.Add (
				new NozzleDB () {
					NozzleQuantity = nozzles [0],
					NozzleSize     = nozzles [1],
					NozzleUnit     = app.drillingUnits.NozzleSizeUnit,
				}
			);
			CalculateTFAStored ();
		}

		async void OnTappedDeleteEntry(object sender, EventArgs args)
		{
			bool answer = await DisplayAlert("Confirm Delete", "Do you really want to delete?", "Yes", "No");
			if(answer){
				var dataEntry = (sender as BoxView).BindingContext as NozzleDB;
				((App)Application.Current).nozzleDBListPower.Remove (dataEntry);
				CalculateTFAStored ();
			}
		}

		private void CalculateTFAStored(){
			double TFA = 0.0;
			double MaxArea = 1;
			if(app.drillingUnits.AreaUnit == "in^2"){
				MaxArea = 7.854;
			}else{
				MaxArea = 5068;
			}
			try {
				totalTFALabel.TextColor = Color.DarkGreen;
				double convSize = 1.0;
				double convArea = 1.0;
				if (app.drillingUnits.NozzleSizeUnit == "/32in") {
					convSize = 32.0;
				}
				foreach (NozzleDB nozzle in app.nozzleDBListPower) {
					// Each nozzle adds pi/4 times its diameter squared, times its quantity. For
					// example, 3 nozzles of 12/32in give d = 0.375 in and about 0.331 in^2 in
					// total.
					TFA += nozzle.NozzleSize / convSize * nozzle.NozzleSize / convSize * Math.PI / 4 * nozzle.NozzleQuantity;
				}
				if (app.drillingUnits.NozzleSizeUnit == "/32in" && app.drillingUnits.AreaUnit == "in^2") {
					convArea = 1.0;
				} else if (app.drillingUnits.NozzleSizeUnit == "/32in" && app.drillingUnits.AreaUnit == "mm^2") {
					// 645.16 is the number of square millimetres in a square inch.
					convArea = 645.16;
				} else if (app.drillingUnits.NozzleSizeUnit != "/32in" && app.drillingUnits.AreaUnit == "in^2") {
					// 0.00155 is the number of square inches in a square millimetre.
					convArea = 0.00155;
				} else if (app.drillingUnits.NozzleSizeUnit != "/32in" && app.drillingUnits.AreaUnit != "in^2") {
					convArea = 1.0;
				}
				TFA *= convArea;
			}
			catch (Exception ex) {
				// If the calculation throws, the label shows 0 instead of "Invalid".
				TFA = 0.0;
			}
			if (TFA >= MaxArea) {
				totalTFALabel.Text = "Invalid";
				totalTFALabel.TextColor = Color.Red;
			} else {
				totalTFALabel.Text = Math.Round (TFA, 3).ToString ();
			}
		}
			
		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Recalculating here refreshes the total whenever the page is shown again.
			CalculateTFAStored ();
		}
	}
}
