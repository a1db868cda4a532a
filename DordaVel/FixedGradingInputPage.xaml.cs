/*
 * Edits the grading record held in app.CurrentFixGradingItem and saves it back into one of the
 * app's shared lists. The constructor fills the pickers from a FixedGradingData instance and
 * copies the record's fields into the entries and pickers. Tapping a row opens its picker, and the
 * back arrow pops the page through a busy guard that ignores repeated taps. When the page
 * disappears, OnDisappearing writes the entry and label texts back into the same record,
 * substituting placeholder text for blank entries and removing file-name-invalid characters from
 * the well name. It then replaces the record in, or appends it to, the roller list or the fixed
 * list, depending on rollerBit.
 */
using System;
using System.IO;
using Xamarin.Forms;
using System.Threading.Tasks;
using Syncfusion.XForms.TabView;
using System.Collections.ObjectModel;
using System.Collections.Generic;



namespace DordaVel
{
    /// <summary>
    /// Fixed Grading Input Page - properties and methods
    /// </summary>
    public partial class FixedGradingInputPage : ContentPage
    {
        /// <summary>
        /// Shared application state: the record being edited and the two grading lists it is saved
        /// into.
        /// </summary>
        App app = (App)App.Current;
 
        /// <summary>
        /// Re-entry flag read and set only by RunIsBusyTaskAsync.
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// False unless the bool constructor sets it; it decides which list OnDisappearing saves
        /// into and whether the bearings picker can open.
        /// </summary>
        bool rollerBit;

        public FixedGradingInputPage()
        {
            InitializeComponent();

            // One FixedGradingData instance supplies every picker's item source; both dull
            // characteristic pickers share DullCharSelectionArray.
            FixedGradingData fixedGradingData = new FixedGradingData();

            List<string> rowsSelectionList = new List<string>() { "0", "1", "2", "3", "4", "5", "6", "7", "8"};
            InnerRowsPicker.ItemsSource = fixedGradingData.RowsSelectionArray;
            OuterRowsPicker.ItemsSource = fixedGradingData.RowsSelectionArray;
            DullLabelPicker.ItemsSource = fixedGradingData.DullCharSelectionArray;
            LocationPicker.ItemsSource = fixedGradingData.LocationSelectionArray;
            GaugePicker.ItemsSource = fixedGradingData.GaugeSelectionArray;
            OtherDullPicker.ItemsSource = fixedGradingData.DullCharSelectionArray;
            ReasonPulledPicker.ItemsSource = fixedGradingData.ReasonPulledSelectionArray;

            // Null fields on the record show as empty text, and null picker values select ""
            // rather than leaving the previous selection.
            WellName.Text = app.CurrentFixGradingItem.WellName ?? "";
            RigName.Text = app.CurrentFixGradingItem.RigName ?? "";
            Manufacturer.Text = app.CurrentFixGradingItem.Manufacturer ?? "";
            BitSize.Text = app.CurrentFixGradingItem.BitSize ?? "";
            Model.Text = app.CurrentFixGradingItem.Model ?? "";
            InnerRowsPicker.SelectedItem = app.CurrentFixGradingItem.InnerRows ?? "";
            OuterRowsPicker.SelectedItem = app.CurrentFixGradingItem.OuterRows ?? "";
            DullLabelPicker.SelectedItem = app.CurrentFixGradingItem.DullChar ?? "";
            LocationPicker.SelectedItem = app.CurrentFixGradingItem.Location ?? "";
            GaugePicker.SelectedItem = app.CurrentFixGradingItem.Gauge ?? "";
            OtherDullPicker.SelectedItem = app.CurrentFixGradingItem.OtherDullChar ?? "";
            ReasonPulledPicker.SelectedItem = app.CurrentFixGradingItem.ReasonPulled ?? "";
            // The date is copied without a fallback, unlike the text fields above.
            datePicker.Date = app.CurrentFixGradingItem.Date;

        }

        /// <summary>
        /// A roller cone bit's bearings/seals code is chosen from the IADC bearing codes instead of
        /// the fixed cutter "X"; it is saved in the roller list.
        /// </summary>
        public FixedGradingInputPage(bool rollerBit) : this()
        {
            // Runs after the parameterless constructor has filled every other control, so only the
            // bearings picker is added here.
            this.rollerBit = rollerBit;
            if (rollerBit)
            {
                // Without this branch, BearingsPicker keeps whatever item source the XAML gives
                // it.
                BearingsPicker.ItemsSource = new FixedGradingData().RollerBearingSealsSelectionArray;
                BearingsPicker.SelectedItem = app.CurrentFixGradingItem.BearingsSeals ?? "";
            }
        }

        /// <summary>
        /// A call made while another is still awaiting returns at once without running its task;
        /// finally clears the flag even when the task throws, and the exception still reaches the
        /// caller.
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

        //event handlers
        void OnTappedPickerInnerRows(object sender, EventArgs arg)
        {
            InnerRowsPicker.IsOpen = true;
        }

        void OnTappedPickerOuterRows(object sender, EventArgs arg)
        {
            OuterRowsPicker.IsOpen = true;
        }

        void OnTappedPickerDullLabel(object sender, EventArgs arg)
        {
            DullLabelPicker.IsOpen = true;
        }

        void OnTappedPickerLocation(object sender, EventArgs arg)
        {
            LocationPicker.IsOpen = true;
        }

        void OnTappedPickerBearings(object sender, EventArgs arg)
        {
            // Opens only for roller bits; for a fixed bit a tap sets IsOpen to false, so the
            // picker stays closed.
            BearingsPicker.IsOpen = rollerBit;
        }

        void OnTappedPickerGauge(object sender, EventArgs arg)
        {
            GaugePicker.IsOpen = true;
        }
        void OnTappedPickerOtherDull(object sender, EventArgs arg)
        {
            OtherDullPicker.IsOpen = true;
        }

        void OnTappedPickerReasonPulled(object sender, EventArgs arg)
        {
            ReasonPulledPicker.IsOpen = true;
        }


        /// <summary>
        /// Routed through the busy guard so that extra taps during a pop are dropped instead of
        /// popping a second page.
        /// </summary>
        async void OnTapBackArrow(object sender, EventArgs args)
        {
            await RunIsBusyTaskAsync(_BackArrow);
        }

        async Task _BackArrow()
        {
            await Navigation.PopAsync();
        }

        /// <summary>
        /// Every size change ends with the inner rows picker centered and expanding in both
        /// directions, whatever the orientation.
        /// </summary>
        void OnPageSizeChanged(object sender, EventArgs e)
        {
            var visibleFormatX = Height / 1.5;
            var visibleFormatY = Width / 3;

            InnerRowsPicker.HorizontalOptions = LayoutOptions.Start;
            InnerRowsPicker.VerticalOptions = LayoutOptions.Start;
     

            if (Width < Height)
            {
                InnerRowsPicker.HorizontalOptions = LayoutOptions.CenterAndExpand;
                InnerRowsPicker.VerticalOptions = LayoutOptions.CenterAndExpand;


                return;
            }

            InnerRowsPicker.HorizontalOptions = LayoutOptions.CenterAndExpand;
            InnerRowsPicker.VerticalOptions = LayoutOptions.CenterAndExpand;
   
        }

        protected override void OnDisappearing()
        {
            //call base class implementation
            base.OnDisappearing();
            // Same reference as the app's current item, so every assignment below changes the
            // shared record directly.
            FixedGradingDescription tempFixedGrading = app.CurrentFixGradingItem;
            ObservableCollection<FixedGradingDescription> tempList;
            int index;

            // Get input data
            if (WellName.Text.Trim() == "" || WellName.Text == null)
            {
                // A blank entry is stored as placeholder text; the same pattern follows for rig
                // name, manufacturer, bit size and model.
                tempFixedGrading.WellName = "Well Name";
            }
            else
            {
                // Check for special char
                string restrictedChars = "<>:\"/\\|?*" + "\x0008" + "\x0000" + "\x0009" + "`~,";
                string originalName = WellName.Text;
                // Platform invalid file and path characters plus the restricted set are removed
                // one by one, so "A/B:1?" becomes "AB1". Duplicate characters in the combined
                // string do no harm, and a name made only of such characters is saved as "".
                string invalidChars = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()) + restrictedChars;  // invalid sign
                for (int i = 0; i < invalidChars.Length; i++)
                {
                    originalName = originalName.Replace(invalidChars[i].ToString(), "");
                }
                tempFixedGrading.WellName = originalName;
            }

            if (RigName.Text.Trim() == "" || RigName.Text == null)
            {
                tempFixedGrading.RigName = "Rig Name";
            }
            else
            {
                tempFixedGrading.RigName = RigName.Text;
            }

            if (Manufacturer.Text.Trim() == "" || Manufacturer.Text == null)
            {
                tempFixedGrading.Manufacturer = "Manufactuer";
            }
            else
            {
                tempFixedGrading.Manufacturer = Manufacturer.Text;
            }

            if (BitSize.Text.Trim() == "" || BitSize.Text == null)
            {
                tempFixedGrading.BitSize = "Bit Size";
            }
            else
            {
                tempFixedGrading.BitSize = BitSize.Text;
            }

            if (Model.Text.Trim() == "" || Model.Text == null)
            {
                tempFixedGrading.Model = "Model";
            }
            else
            {
                tempFixedGrading.Model = Model.Text;
            }

            tempFixedGrading.Date = datePicker.Date;
            // These values come from the label texts, not from the pickers' SelectedItem.
            tempFixedGrading.InnerRows = InnerRowsLabel.Text;
            tempFixedGrading.OuterRows = OuterRowsLabel.Text;
            tempFixedGrading.DullChar = DullLabel.Text;
            tempFixedGrading.Location = LocationLabel.Text;
            tempFixedGrading.BearingsSeals = BearingsLabel.Text;
            tempFixedGrading.Gauge = GaugeLabel.Text;
            tempFixedGrading.OtherDullChar = OtherDullLabel.Text;
            tempFixedGrading.ReasonPulled = ReasonPulledLabel.Text;

            //Save
            tempList = rollerBit ? app.rollerGradingList : app.fixedGradingList; //get list reference in local variable
            // IndexOf finds the record by the collection's equality comparison; assigning a found
            // slot raises a replace notification for bound views, while a record not found is
            // appended to the end.
            index = tempList.IndexOf(tempFixedGrading); //index inside observable collection
            if (index != -1)
                tempList[index] = tempFixedGrading; //set updated values
            else
                tempList.Add(tempFixedGrading); //set updated values
        }

    }
}
