/*
 * Drives a tubular-specs page with three lists of items (drill pipe, HWDP, drill collars), each
 * filtered by a connection picker and an OD picker. The unit buttons set app.metricUnits, rebind
 * all three lists and rerun FilterData, so the current picker filter is applied again under the
 * new unit setting. The type buttons show one list, hide the other two, give both pickers that
 * type's option lists and reset them to their first entry. ConvertFractions turns an inch size
 * string into millimetre text. The back arrow pops the page through an IsBusy guard that drops
 * repeated taps.
 */
using Syncfusion.SfPopupLayout.XForms;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DordaVel
{
    public partial class TubularSpecs : ContentPage
    {
        void OnClickedMetric(object sender, EventArgs e)
        {
            // A bindable property set to the reference it already holds does not count as a
            // change, so nulling first makes the assignments below a real rebind after the unit
            // flag changes.
            DrillPipeListView.ItemsSource = null;
            HWDPListView.ItemsSource = null;
            DCListView.ItemsSource = null;

            app.metricUnits = true;
            DrillPipeListView.ItemsSource = drillPipeCollection;
            HWDPListView.ItemsSource = hwdpCollection;
            DCListView.ItemsSource = dcCollection;

            // When both pickers read "All" this keeps the full collections, and with a real filter
            // it replaces them with filtered sequences; if either picker has no selection it
            // returns and leaves the full collections bound.
            FilterData();
            ImperialButton.BackgroundColor = Color.DarkGray; ImperialButton.TextColor = Color.Black;
            MetricButton.BackgroundColor = Color.DarkGreen; MetricButton.TextColor = Color.White;
        }


        /// <summary>
        /// Same sequence as the metric handler, with the flag and the button colours reversed.
        /// </summary>
        void OnClickedImperial(object sender, EventArgs e)
        {
            DrillPipeListView.ItemsSource = null;
            HWDPListView.ItemsSource = null;
            DCListView.ItemsSource = null;

            app.metricUnits = false;
            DrillPipeListView.ItemsSource = drillPipeCollection;
            HWDPListView.ItemsSource = hwdpCollection;
            DCListView.ItemsSource = dcCollection;

            FilterData();
            MetricButton.BackgroundColor = Color.DarkGray; MetricButton.TextColor = Color.Black;
            ImperialButton.BackgroundColor = Color.DarkGreen; ImperialButton.TextColor = Color.White;
        }

        /// <summary>
        /// Visibility and IsEnabled are both switched, so hidden lists also stop taking input.
        /// </summary>
        void OnClickedHWDP(object sender, EventArgs e)
        {
            TitleLabel.Text = "Tubulars - HWDP";
            DrillPipeListView.IsEnabled = false;
            DrillPipeListView.IsVisible = false;
            DCListView.IsVisible = false;
            DCListView.IsEnabled = false;
            HWDPListView.IsEnabled = true;
            HWDPListView.IsVisible = true;
            DrillPipeButton.BackgroundColor = Color.DarkGray; DrillPipeButton.TextColor = Color.Black;
            DCButton.BackgroundColor = Color.DarkGray; DCButton.TextColor = Color.Black;
            HWDPButton.BackgroundColor = Color.DarkGreen; HWDPButton.TextColor = Color.White;

            // Each tubular type has its own connection and OD option lists, so the pickers are
            // repointed before their indexes are reset.
            ConnectionFilterPicker.ItemsSource = HWDPConnectionSelectionPicker;
            ODFilterPicker.ItemsSource = HWDPODSelectionPickerImp;

            // Index 0 selects the first option of the new lists; FilterData treats the text "All"
            // as no filter for that picker.
            ConnectionFilterPicker.SelectedIndex = 0;
            ODFilterPicker.SelectedIndex = 0;
        }

        void OnClickedDrillPipe(object sender, EventArgs e)
        {
            TitleLabel.Text = "Tubulars - Drill Pipe";
            HWDPListView.IsEnabled = false;
            HWDPListView.IsVisible = false;
            DCListView.IsVisible = false;
            DCListView.IsEnabled = false;
            DrillPipeListView.IsEnabled = true;
            DrillPipeListView.IsVisible = true;
            DCButton.BackgroundColor = Color.DarkGray; DCButton.TextColor = Color.Black;
            HWDPButton.BackgroundColor = Color.DarkGray; HWDPButton.TextColor = Color.Black;
            DrillPipeButton.BackgroundColor = Color.DarkGreen; DrillPipeButton.TextColor = Color.White;

            ConnectionFilterPicker.ItemsSource = DrillPipeConnectionSelectionPicker;
            ODFilterPicker.ItemsSource = DrillPipeODSelectionPickerImp;

            ConnectionFilterPicker.SelectedIndex = 0;
            ODFilterPicker.SelectedIndex = 0;
        }

        void OnClickedDrillCollar(object sender, EventArgs e)
        {
            TitleLabel.Text = "Tubulars - Drill Collars";
            HWDPListView.IsEnabled = false;
            HWDPListView.IsVisible = false;
            DrillPipeListView.IsEnabled = false;
            DrillPipeListView.IsVisible = false;
            DCListView.IsVisible = true;
            DCListView.IsEnabled = true;
            DrillPipeButton.BackgroundColor = Color.DarkGray; DrillPipeButton.TextColor = Color.Black;
            HWDPButton.BackgroundColor = Color.DarkGray; HWDPButton.TextColor = Color.Black;
            DCButton.BackgroundColor = Color.DarkGreen; DCButton.TextColor = Color.White;

            ConnectionFilterPicker.ItemsSource = DCConnectionSelectionPicker;
            ODFilterPicker.ItemsSource = DCODSelectionPickerImp;

            ConnectionFilterPicker.SelectedIndex = 0;
            ODFilterPicker.SelectedIndex = 0;
        }

        /// <summary>
        /// Strips inch marks and outer spaces, then reads either a size with no slash (whole or
        /// decimal, e.g. "1.975\"") or the form "W N/D", where W runs up to the space, N from the
        /// space to the slash and D follows it. Example: "4 1/2\"" gives 4 + 1/2 = 4.5 in, times
        /// 25.4 = 114.3 mm. Parsing and output both follow the current culture's number format.
        /// </summary>
        static String ConvertFractions(String sampleToConvert)
        {
            sampleToConvert = sampleToConvert.Replace("\"", string.Empty).Trim();
            // Counted after the quotes and outer spaces are removed, so it marks the end of the
            // divisor text in the fraction branch.
            int Dlength = sampleToConvert.Count();
            Double OD;

            // Without a slash the whole string must parse as one number; with one, the "W N/D"
            // parsing below runs.
            if (!sampleToConvert.Contains("/"))
            {
                sampleToConvert = sampleToConvert.Trim();
                if (Double.TryParse(sampleToConvert, out OD))
                {


                    return Convert.ToString(Math.Round(OD * 25.4, 2)) + " mm";
                }
                else
                {
                    // Text that is not a number comes back unchanged, without the " mm" suffix.
                    return sampleToConvert;
                }
            }

            Double WholeOD;
            Double DividendOD;
            Double DivisorOD;

            // The whole-inch part is everything before the first space.
            int SpaceLocation = sampleToConvert.IndexOf(' ');
            if (!Double.TryParse(sampleToConvert.Substring(0, SpaceLocation), out WholeOD)) { return sampleToConvert; }

            int SecondSlashLocation = sampleToConvert.IndexOf('/');

            // Input here contains a slash, and the whole number ends at the space before it.
            if (!Double.TryParse(sampleToConvert.Substring(SpaceLocation + 1, SecondSlashLocation - SpaceLocation - 1), out DividendOD)) { return sampleToConvert; }
            // The divisor runs from just after the slash to the end. For "4 1/2", length 5, space
            // at 1 and slash at 3 give whole "4", dividend Substring(2, 1) = "1" and divisor
            // Substring(4, 1) = "2".
            if (!Double.TryParse(sampleToConvert.Substring(SecondSlashLocation + 1, Dlength - SecondSlashLocation - 1), out DivisorOD)) { return sampleToConvert; }

            // For "3 1/2" this gives (3 + 0.5) × 25.4 = 88.9, rounded to two decimals and sent
            // back as "88.9 mm".
            return Convert.ToString(Math.Round((WholeOD + (DividendOD / DivisorOD)) * 25.4, 2)) + " mm";
        }

        void Handle_Filters(object sender, EventArgs e)
        {
            FilterData();
        }

        void FilterData()
        {
            int SelectedIndexODFilter = ODFilterPicker.SelectedIndex;
            int SelectedIndexConnectionFilter = ConnectionFilterPicker.SelectedIndex;

            // An index of -1 means a picker has no selection, so the lists are left as they are.
            // The non-short-circuit | still evaluates both sides and gives the same result as ||.
            if (SelectedIndexConnectionFilter == -1 | SelectedIndexODFilter == -1) { return; }

            // The "as" cast yields null for a non-string item, and null is then treated as a
            // filter value rather than as "All".
            string selectedItemConnection = ConnectionFilterPicker.SelectedItem as string;
            string selectedItemOD = ODFilterPicker.SelectedItem as string;

            if (selectedItemConnection == "All" && selectedItemOD == "All")
            {
                DrillPipeListView.ItemsSource = drillPipeCollection;
                HWDPListView.ItemsSource = hwdpCollection;
                DCListView.ItemsSource = dcCollection;
                return;
            }

            // All three lists are filtered, not only the visible one. Matching is exact string
            // equality, so the picker text must match the item's ConnectionName and PipeOD
            // character for character.
            if (selectedItemConnection != "All" && selectedItemOD != "All")
            {
                var firstFilterDrillPipe = drillPipeCollection.Where(x => x.ConnectionName == selectedItemConnection);
                var firstFilterHWDP = hwdpCollection.Where(x => x.ConnectionName == selectedItemConnection);
                var firstFilterDC = dcCollection.Where(x => x.ConnectionName == selectedItemConnection);

                // These Where results are deferred, so they are evaluated only when a list
                // enumerates them.
                DrillPipeListView.ItemsSource = firstFilterDrillPipe.Where(x => x.PipeOD == selectedItemOD);
                HWDPListView.ItemsSource = firstFilterHWDP.Where(x => x.PipeOD == selectedItemOD);
                DCListView.ItemsSource = firstFilterDC.Where(x => x.PipeOD == selectedItemOD);
                return;
            }

            if (selectedItemConnection != "All" && selectedItemOD == "All")
            {
                DrillPipeListView.ItemsSource = drillPipeCollection.Where(x => x.ConnectionName == selectedItemConnection);
                HWDPListView.ItemsSource = hwdpCollection.Where(x => x.ConnectionName == selectedItemConnection);
                DCListView.ItemsSource = dcCollection.Where(x => x.ConnectionName == selectedItemConnection);
                return;
            }

            if (selectedItemConnection == "All" && selectedItemOD != "All")
            {
                DrillPipeListView.ItemsSource = drillPipeCollection.Where(x => x.PipeOD == selectedItemOD);
                HWDPListView.ItemsSource = hwdpCollection.Where(x => x.PipeOD == selectedItemOD);
                DCListView.ItemsSource = dcCollection.Where(x => x.PipeOD == selectedItemOD);
            }

        }

        /// <summary>
        /// Event handlers return void, so this async method hands the awaited work to
        /// RunIsBusyTaskAsync.
        /// </summary>
        async void OnTapBackArrow(object sender, EventArgs args)
        {
            //handle the tap
            await RunIsBusyTaskAsync(_BackArrow);


        }

        async Task _BackArrow()
        {
            // Removes this page from the top of the navigation stack and goes back to the page
            // below.
            await Navigation.PopAsync();
        }



        /// <summary>
        /// While a task is running, IsBusy is true and any later call returns at once, so a double
        /// tap on the back arrow cannot pop twice.
        /// </summary>
        protected async Task RunIsBusyTaskAsync(Func<Task> awaitableTask)
        {
            if (IsBusy == true) return;
            IsBusy = true;
            try
            {
                await awaitableTask();
            }
            finally
            {
                // Running in finally clears the flag even when the awaited task throws, so the
                // guard cannot stay stuck at busy.
                IsBusy = false;
            }
        }
    }

}
