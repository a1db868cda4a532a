/*
 * Xamarin.Forms page that keeps a nozzle list (quantity and size) stored on the App, converts
 * stored sizes to the current nozzle unit when built, adds nozzles from a Syncfusion picker, and
 * deletes them after confirmation. Each add, delete and appearance of the page recomputes the
 * total flow area from the shared app.drillingUnits and nozzleDBListStandAlone. Back navigation
 * runs through an IsBusy guard.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BitTFAStandAlone : ContentPage
	{
		public DrillingUnits units { get; set; }
		App app = (App)Application.Current;

		public BitTFAStandAlone ()
		{
			InitializeComponent ();


			BitTFAPicker BitPicker = new BitTFAPicker();
			units = new DrillingUnits();

			// units now refers to the app-wide DrillingUnits, whose MetricToImperial table is used
			// below.
			units = app.drillingUnits;

			BindingContext = this;

			//change nozzlesdb units to reflect units to entered units
			foreach (NozzleDB item in app.nozzleDBListStandAlone)
			{
				// Mismatched entries are converted in place, so the shared list on the App is
				// changed too.
				if (item.NozzleUnit != app.drillingUnits.NozzleSizeUnit)
				{
					double NozzleInMetric = 1;
					string NozzleNewUnit = "mm";

					if (item.NozzleUnit == "/32in")
					{
						// Example: 16/32in is 0.5in, and 0.5 / 0.03937 ≈ 12.7 mm.
						NozzleInMetric = Math.Round((((float)item.NozzleSize / 32) / 0.039370078740157), 3); //32nd to inch to mm
						NozzleNewUnit = "mm";
					}
					else
					{
						// Millimetre sizes are not computed but looked up in MetricToImperial by
						// their mm value.
						NozzleInMetric = units.MetricToImperial[item.NozzleSize];
						NozzleNewUnit = "/32in";
					}


					item.NozzleSize = NozzleInMetric;
					item.NozzleUnit = NozzleNewUnit;
				}
			}

			listViewNozzleDB.ItemsSource = app.nozzleDBListStandAlone;

			// The picker offers sizes in the current unit, matching the unit stored with each new
			// entry.
			if (app.drillingUnits.NozzleSizeUnit == "/32in")
			{
				NozzlePicker.ItemsSource = BitPicker.NozzleImperial;
			}
			else
			{
				NozzlePicker.ItemsSource = BitPicker.NozzleMetric;
			}

			NozzlePicker.ColumnHeaderText = BitPicker.Headers;
			NozzlePicker.HeaderText = BitPicker.HeaderText;
		}
		protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
		{
			// Extra taps are ignored while a task runs, and finally clears IsBusy even if the task
			// throws.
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

		private async void OnTapBackArrow(object sender, EventArgs args)
		{
			await RunIsBusyTaskAsync(_BackArrow);
		}

		private async Task _BackArrow()
		{
			await Navigation.PopAsync();
		}

		void OnTappedAddNozzle(object sender, EventArgs arg)
		{
			NozzlePicker.IsOpen = true;
		}

		void OnPressedDone (object sender, EventArgs arg)
		{
			List<double> NozzleInfo = new List<double>();

			// The selection holds one value per picker column, and the code below reads column 0
			// as quantity and column 1 as size.
			ObservableCollection<object> SelectedItems = (sender as Syncfusion.SfPicker.XForms.SfPicker).SelectedItem as ObservableCollection<object>;

			double PickedValue = 0;

			foreach(object item in SelectedItems)
			{
				// A value that fails to parse becomes 0.
				double.TryParse(item.ToString(), out PickedValue);
				NozzleInfo.Add(PickedValue);
			}

			app.nozzleDBListStandAlone.Add(new NozzleDB
			{
				NozzleQuantity = NozzleInfo[0],
				NozzleSize = NozzleInfo[1],
				NozzleUnit = app.drillingUnits.NozzleSizeUnit
			});

			CalculateTFAStored();
		}

		async void OnTappedDeleteEntry(object sender, EventArgs args)
		{
			if (await DisplayAlert("Confirm Delete", "Do you really want to delete?", "Yes", "No"))
			{
				// The tapped BoxView's BindingContext is its row's NozzleDB.
				NozzleDB item = (sender as BoxView).BindingContext as NozzleDB;

				((App)Application.Current).nozzleDBListStandAlone.Remove(item);
				CalculateTFAStored();
			}
		}

		void CalculateTFAStored()
		{
			double TFA = 0;
			double TFALimit = 1;

			if (app.drillingUnits.AreaUnit == "in^2")
			{
				TFALimit = 7.854;
			}
			else
			{
				// The mm^2 limit is the in^2 one converted: 7.854 × 645.16 ≈ 5067.09.
				TFALimit = 7.854 * 645.16;
			}

			try
			{
				// The colour is reset to green on every call, undoing an earlier red "Invalid".
				totalTFALabel.TextColor = Color.DarkGreen;

				double NozSize = 1;
				double AreaUnitConversion = 1;

				if (app.drillingUnits.NozzleSizeUnit == "/32in")
				{
					NozSize = 32d;
				}

				foreach(NozzleDB item in app.nozzleDBListStandAlone)
				{
					// In /32in, two 12/32in nozzles give (0.375²·π/4)·2 ≈ 0.2209 in². For mm,
					// NozSize stays 1, so the result is in mm².
					TFA += item.NozzleSize / NozSize * item.NozzleSize / NozSize * Math.PI / 4 * item.NozzleQuantity;
					//Area = D^2π/4
				}

				if (app.drillingUnits.NozzleSizeUnit == "/32in" && app.drillingUnits.AreaUnit == "in^2")
				{
					AreaUnitConversion = 1;
				}
				else if (app.drillingUnits.NozzleSizeUnit == "/32in" && app.drillingUnits.AreaUnit == "mm^2")
				{
					// There are 645.16 mm² in one in².
					AreaUnitConversion = 645.16;

				}
				else if (app.drillingUnits.NozzleSizeUnit != "/32in" && app.drillingUnits.AreaUnit == "in^2")
				{
					// 0.00155 is about 1/645.16, converting mm² to in².
					AreaUnitConversion = 0.00155;

				}
				else if (app.drillingUnits.NozzleSizeUnit != "/32in" && app.drillingUnits.AreaUnit != "in^2")
				{
					AreaUnitConversion = 1;

				}

				TFA *= AreaUnitConversion;


			}
			catch (Exception)
			{
				// Any failure shows a total of 0.
				TFA = 0;
			}

			// A total at or above the limit shows "Invalid" in red instead of a number.
			if (TFA >= TFALimit)
			{
				totalTFALabel.Text = "Invalid";
				totalTFALabel.TextColor = Color.Red;
				return;
			}

			totalTFALabel.Text = Math.Round(TFA, 3).ToString();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			CalculateTFAStored();
		}
	}
}
