/*
 * Exercises the tubular specification page: its drill pipe, HWDP and drill collar lists, the
 * switch between them, the connection and OD filters, and the imperial/metric choice. Most checks
 * count the card lines in the screen text. AllRows and the figure test instead read the page's
 * private ListView fields by reflection, so they see every list whether it is shown or not. The
 * figure test checks each pipe and HWDP row's tube, capacity, displacement and torque values
 * against one another.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DordaVel;
using DordaVel.ViewModels;
using DrillingCommon;
using PhoneHost;
using Xamarin.Forms;
using Xunit;

namespace DordaVel.Tests
{
    public class TubularTests
    {
        /// <summary>
        /// Each card's text starts with a "* Connection:" line, so counting those lines gives the
        /// number of rows on screen.
        /// </summary>
        static int Rows(string screen) => screen.Split('\n').Count(line => line.StartsWith("* Connection:"));

        // The page's handlers wait for nothing, so a short quiet period is enough.
        static Phone StartAtTubular()
        {
            var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(150) };
            phone.Start();
            phone.Run("tap Tubular");
            return phone;
        }

        // Rows of the drill pipe, HWDP and drill collar lists, hidden ones included.
        static int[] AllRows(Phone phone)
        {
            // Reads the ItemsSource of each private list field on the UI thread, in the order
            // drill pipe, HWDP, drill collars.
            var page = phone.CurrentPage;
            return phone.OnUiThread(() => new[] { "DrillPipeListView", "HWDPListView", "DCListView" }
                .Select(name => ((IEnumerable)((ListView)typeof(TubularSpecs).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(page)).ItemsSource).Cast<object>().Count()).ToArray());
        }

        [Fact]
        public void OpensOnTheDrillPipeListWithEachRowsSpecs()
        {
            // Uses the host's default quiet period and opens the page from the home screen.
            using var phone = new Phone();
            phone.Start();

            var screen = phone.Run("tap Tubular");
            Assert.Contains("Tubulars - Drill Pipe", screen);
            // Drill pipe is the starting list, with 90 rows.
            Assert.Equal(90, Rows(screen));
            Assert.Contains("* Connection:  | MW20 | OD:  | 2 3/8\" |  Grade |  Range |  Nom. WT |  Adj. WT | G-105 | II | 6.65 | 6.81 |  Approx. Length |  Nom. ID |  Fluid Disp. |  Fluid Cap. | 31.70 | 1.815 | 0.10 | 0.13 |  TJ ID |  TJ OD |  Min MUT |  Max MUT | 1 3/8\" | 2 1/2\" | 2700 | 3000", screen);
        }

        [Fact]
        public void TubularTypeSwitchesTheListTitleAndFilterChoices()
        {
            using var phone = StartAtTubular();
            // The swipe brings up the panel that holds the type, unit and filter controls.
            phone.Run("swipe");

            var hwdp = phone.Run("tap HWDP");
            Assert.Contains("Tubulars - HWDP", hwdp);
            Assert.Equal(48, Rows(hwdp));
            var collars = phone.Run("tap Drill Collars");
            Assert.Contains("Tubulars - Drill Collars", collars);
            Assert.Contains(" TJ Tor. Strength", collars);
            Assert.Equal(26, Rows(collars));
            // Filtering the collars to 9 1/2" leaves one row; switching to drill pipe then shows
            // all 90 and resets the OD picker to All.
            Assert.Equal(1, Rows(phone.Run("set ODFilterPicker 9 1/2\"")));
            var pipe = phone.Run("tap Drill Pipe");
            Assert.Equal(90, Rows(pipe));
            Assert.Contains("[ODFilterPicker] = All", pipe);
        }

        [Fact]
        public void FilterNarrowsAllThreeListsByConnectionOdOrBoth()
        {
            using var phone = StartAtTubular();
            Assert.Contains("[ConnectionFilterPicker] = All", phone.Run("swipe"));
            // A connection filter changes the first card shown to one with that connection.
            Assert.Contains("* Connection:  | uGPDS55 | OD:  | 5 1/2\" |", phone.Run("set ConnectionFilterPicker uGPDS55"));
            phone.Run("tap Drill Collars");

            Assert.Equal(5, Rows(phone.Run("set ConnectionFilterPicker NC38")));
            // The connection filter narrows all three lists at once, not only the one shown: NC38
            // leaves 6, 7 and 5 rows.
            Assert.Equal(new[] { 6, 7, 5 }, AllRows(phone));
            Assert.Equal(2, Rows(phone.Run("set ODFilterPicker 4 7/8\"")));
            // The OD filter combines with the connection filter, leaving 2 collars and no pipe;
            // clearing the connection keeps the OD filter and gives 3, and clearing both restores
            // 90, 48 and 26.
            Assert.Equal(new[] { 0, 0, 2 }, AllRows(phone));
            Assert.Equal(3, Rows(phone.Run("set ConnectionFilterPicker All")));
            Assert.Equal(new[] { 0, 0, 3 }, AllRows(phone));
            Assert.Equal(26, Rows(phone.Run("set ODFilterPicker All")));
            Assert.Equal(new[] { 90, 48, 26 }, AllRows(phone));
        }

        // Inches of a size such as 4 1/2" or 3.340; a fraction's denominator is a power of two.
        static double Inches(string size) => size.Trim('"').Split(' ').Sum(part =>
        {
            // The space-separated parts are added up, so "4 1/2\"" gives 4 + 1/2 = 4.5, while
            // "3.340" parses as a single decimal.
            var fraction = part.Split('/');
            if (fraction.Length == 1)
                return double.Parse(part, CultureInfo.InvariantCulture);
            Assert.Contains(int.Parse(fraction[1]), new[] { 2, 4, 8, 16, 32, 64 });
            return double.Parse(fraction[0]) / int.Parse(fraction[1]);
        });

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        [Fact]
        public void EachPipeRowsFiguresAgreeWithItsTubeAndTorques()
        {
            using var phone = StartAtTubular();
            var page = phone.CurrentPage;
            var rows = phone.OnUiThread(() => new[] { "DrillPipeListView", "HWDPListView" }
                .SelectMany(name => ((IEnumerable)((ListView)typeof(TubularSpecs).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(page)).ItemsSource).Cast<TubularDrillPipeSpecs>()).ToList());

            // 90 drill pipe rows plus 48 HWDP rows, all read through the drill pipe row type.
            Assert.Equal(138, rows.Count);
            foreach (var row in rows)
            {
                // HWDP rows give their bore as a fractional tube ID, and drill pipe rows as a
                // decimal nominal ID.
                double bore = row is HWDPSpecs hwdp ? Inches(hwdp.TubeID) : Number(row.PipeID);
                // The tool joint's sizes are read for their fractions' check alone.
                Inches(row.TJOD);
                Inches(row.TJID);
                // Bore = OD - 2 x wall; capacity ~ bore^2 / 24.51 and displacement ~ weight / 65.4, as far
                // as the tables' own spread; the tool joint yields at no less than the maximum make-up torque.
                Assert.InRange(Inches(row.PipeOD) - 2 * Number(row.WallThickness) - bore, -0.01, 0.01);
                // For the first drill pipe, 1.815² / 24.51 = 0.134 against a listed 0.13, a ratio
                // of 0.97; likewise 6.81 / 65.4 = 0.104 against a displacement of 0.10.
                Assert.InRange(Number(row.FluidCapacity) / (bore * bore / 24.51), 0.85, 1.15);
                Assert.InRange(Number(row.FluidDisplacement) / (Number(row.AdjustedWT) / 65.4), 0.7, 1.3);
                // The yield must lie between the maximum make-up torque and 2.5 times it.
                Assert.InRange(Number(row.TJYield), Number(row.MaxMUT), 2.5 * Number(row.MaxMUT));
            }
        }

        [Fact]
        public void MetricShowsInchSizesInMm()
        {
            using var phone = StartAtTubular();
            phone.Run("swipe");

            // Metric converts only the inch sizes, at 25.4 mm to the inch: 2 3/8" becomes 60.32
            // mm, 1.815 becomes 46.1 mm and 1 3/8" becomes 34.92 mm, while weights, lengths,
            // capacities and torques keep their figures.
            Assert.Contains("* Connection:  | MW20 | OD:  | 60.32 mm |  Grade |  Range |  Nom. WT |  Adj. WT | G-105 | II | 6.65 | 6.81 |  Approx. Length |  Nom. ID |  Fluid Disp. |  Fluid Cap. | 31.70 | 46.1 mm | 0.10 | 0.13 |  TJ ID |  TJ OD |  Min MUT |  Max MUT | 34.92 mm | 63.5 mm | 2700 | 3000", phone.Run("tap Metric"));
            // The unit choice carries across types, so HWDP and collars also show mm; Imperial
            // brings the collar card back to fractions and a 0.563 wall.
            Assert.Contains("* Connection:  | NC38 | OD:  | 88.9 mm |  Design |  Type |  Tube ID |  Adj. WT | Conventional | Standard | 57.15 mm | 23.29 |  Approx. Length |  Wall Thickness |  Fluid Disp. |  Fluid Cap. | 31 | 15.88 mm | 0.356 | 0.207 |  TJ ID |  TJ OD |  Min MUT |  Max MUT | 57.15 mm | 120.65 mm | 9600 | 11520", phone.Run("tap HWDP"));
            Assert.Contains("* Connection:  | MW20 | OD:  | 63.5 mm |  Type |  Tube ID |  Approx. Length |  Adj. WT | Slick | 34.92 mm | 31.5 | 11.50 |  Wall Thickness |  Fluid Disp. |  Fluid Cap. | 14.3 mm | 0.176 | 0.076 |", phone.Run("tap Drill Collars"));
            Assert.Contains("* Connection:  | MW20 | OD:  | 2 1/2\" |  Type |  Tube ID |  Approx. Length |  Adj. WT | Slick | 1 3/8\" | 31.5 | 11.50 |  Wall Thickness |  Fluid Disp. |  Fluid Cap. | 0.563 |", phone.Run("tap Imperial"));
        }

        [Fact]
        public void BackReturnsToTheHomePageAndTheNextVisitOpensInImperial()
        {
            using var phone = StartAtTubular();
            phone.Run("swipe");
            phone.Run("tap Metric");

            // Back returns to the home page, and the unit choice is not kept, so reopening the
            // page shows the first card in inches.
            Assert.Contains("== MainPage ==", phone.Run("back"));
            Assert.IsType<MainPage>(phone.CurrentPage);
            Assert.Contains("* Connection:  | MW20 | OD:  | 2 3/8\" |", phone.Run("tap Tubular"));
        }
    }
}
