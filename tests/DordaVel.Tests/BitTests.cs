/*
 * Drives the bit calculation pages through the Phone host. Each test starts the app, opens Bit
 * Calculations and a calculator, and types values by control name with "set". It then checks the
 * screen text that Run returns, and at times the page's chart data or App's nozzle lists, read on
 * the UI thread. Results typed by hand are compared with those after a nozzle list is built, since
 * going back from the list puts its TFA into the calculator.
 */
using System;
using System.Linq;
using DordaVel;
using PhoneHost;
using Xunit;

namespace DordaVel.Tests
{
    public class BitTests
    {
        // The bit pages wait no delays, so a short quiet period is enough.
        static Phone OpenBitMenu()
        {
            var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(300) };
            phone.Start();
            phone.Run("tap Bit Calculations");
            return phone;
        }

        /// <summary>
        /// Adds one nozzle row of the given count and size ("3 12" is three 12/32 in nozzles)
        /// through the calculator's ▶ page. The back arrow returns to the calculator, whose TFA box
        /// then holds the list's total; that screen is returned.
        /// </summary>
        static string AddNozzlesAndGoBack(Phone phone, string nozzles)
        {
            phone.Run("tap ▶");
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker " + nozzles);
            phone.Run("tap OK");
            return phone.Run("tap BackArrow24");
        }

        [Fact]
        public void NozzleVelocityComputesChartsFitsAndTakesTheNozzleListTFA()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Nozzle Velocity");
            phone.Run("set FlowEntryTextBox 400");
            // 400 / (3.117 × 0.5) = 256.66, the same relation the chart check below applies to
            // every point.
            Assert.Contains("256.66", phone.Run("set TFAEntryTextBox 0.5"));

            // Each chart point's velocity is that of its own flow and TFA.
            Assert.Contains("Velocity: (", phone.Run("tap Chart"));
            var page = (BitNozzleVelocMainPage)phone.CurrentPage;
            // The page's chart data is read on the UI thread; going by the checks here, XAxis is
            // the flow, YYAxis the TFA and YAxis the velocity.
            var point = phone.OnUiThread(() => page.chartData.VelocityResults[0]);
            Assert.Equal(point.XAxis / (3.117 * point.YYAxis), point.YAxis, 1);
            phone.Run("tap Fit Data to Point");
            // Fitting puts a point for the typed case into the series: flow 400 at 256.657.
            Assert.True(phone.OnUiThread(() => page.chartData.VelocityResults.Any(p => p.XAxis == 400 && Math.Abs(p.YAxis - 256.657) < 0.001)));

            phone.Run("tap Calculate");
            var screen = AddNozzlesAndGoBack(phone, "3 12");
            // Three 12/32 in nozzles give 3 × 0.7854 × 0.1406 ≈ 0.331 in², and 400 / (3.117 ×
            // 0.331) = 387.7, so the velocity is taken from the TFA as shown.
            Assert.Contains("[TFAEntryTextBox] = 0.331", screen);
            Assert.Contains("387.7", screen);
        }

        [Fact]
        public void ImpactForceComputesChartsFitsTakesTheNozzleListTFAAndClears()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Impact Force");
            phone.Run("set FlowEntryTextBox 400");
            phone.Run("set MWEntryTextBox 10");
            Assert.Contains("531.38", phone.Run("set TFAEntryTextBox 0.5"));

            Assert.Contains("Impact Force: (", phone.Run("tap Chart"));
            var page = (BitImpactMain)phone.CurrentPage;
            phone.Run("tap Fit Data to Point");
            Assert.True(phone.OnUiThread(() => page.chartData.ImpactForceResults.Any(p => p.XAxis == 400 && Math.Abs(p.YAxis - 531.381) < 0.001)));

            phone.Run("tap Calculate");
            var screen = AddNozzlesAndGoBack(phone, "3 12");
            Assert.Contains("[TFAEntryTextBox] = 0.331", screen);
            // With flow and mud weight unchanged, 531.38 and 802.69 keep the ratio of the two
            // velocities, 256.66 and 387.7.
            Assert.Contains("802.69", screen);

            // The bin resets the inputs and the result and empties this page's own nozzle list.
            screen = phone.Run("tap Bin");
            Assert.Contains("[FlowEntryTextBox] = 0", screen);
            Assert.DoesNotContain("802.69", screen);
            Assert.Empty(((App)phone.App).nozzleDBListImpact);
        }

        [Fact]
        public void PowerPerAreaFromHoleSizeFlowMudWeightAndTheNozzleListTFA()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Power/Area");
            phone.Run("set HoleSizeEntryTextBox 12.25");
            phone.Run("set FlowEntryTextBox 800");
            phone.Run("set MWEntryTextBox 11.5");
            Assert.Contains("4.77", phone.Run("set TFAEntryTextBox 0.75"));
            // Four 14/32 in nozzles give about 0.601 in², so the result grows by (0.75 / 0.601)² ≈
            // 1.557: 4.77 becomes 7.43.
            Assert.Contains("7.43", AddNozzlesAndGoBack(phone, "4 14"));
        }

        [Fact]
        public void PressureLossFromMudWeightFlowAndItsOwnNozzleList()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap Pressure Loss");
            phone.Run("set FlowEntryTextBox 800");
            phone.Run("set MWEntryTextBox 11.5");
            Assert.Contains("1205.05", phone.Run("set TFAEntryTextBox 0.75"));
            // The same factor of about 1.557 takes 1205.05 to 1876.63.
            Assert.Contains("1876.63", AddNozzlesAndGoBack(phone, "4 14"));
            // Each calculator keeps its own list: the row went to the pressure drop list, and the
            // impact list stayed empty.
            Assert.Single(((App)phone.App).nozzleDBListPressureDrop);
            Assert.Empty(((App)phone.App).nozzleDBListImpact);
        }

        [Fact]
        public void NozzlesToTFAShowsInvalidPastTheLimit()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap TFA");
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 3 12");
            Assert.Contains("0.331", phone.Run("tap OK"));
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 10 32");
            // Ten 32/32 in nozzles add 7.854 in², for a total of 8.185 that the page shows as
            // Invalid.
            Assert.Contains("Invalid", phone.Run("tap OK"));
            phone.Run("tap DeleteCircle");
            // Deleting the first row, the 3 × 12/32 one, leaves 7.854 in², which is shown as a
            // number again.
            Assert.Contains("7.854", phone.Run("tap Yes"));
        }

        [Fact]
        public void StoredNozzlesAndResultsFollowTheMetricUnits()
        {
            using var phone = OpenBitMenu();
            phone.Run("tap TFA");
            phone.Run("tap + Add Nozzle");
            phone.Run("set NozzlePicker 3 12");
            phone.Run("tap OK");
            phone.Run("tap BackArrow24");
            // The drawer's handler waits 600 ms before it opens a page.
            phone.QuietPeriod = TimeSpan.FromMilliseconds(700);
            phone.Run("swipe");
            phone.Run("tap Unit Sets");
            phone.Run("tap Metric");
            phone.Run("back");

            var screen = phone.Run("tap TFA");
            // The stored row is shown in metric: 12/32 in is 9.525 mm, and 0.331 in² is about
            // 213.77 mm².
            Assert.Contains("9.525", screen);
            Assert.Contains("213.767", screen);
            phone.Run("tap BackArrow24");
            phone.Run("tap Power/Area");
            phone.Run("set HoleSizeEntryTextBox 216");
            phone.Run("set FlowEntryTextBox 2");
            phone.Run("set MWEntryTextBox 1200");
            Assert.Contains("7469.27", phone.Run("set TFAEntryTextBox 300"));
        }

        [Theory]
        [InlineData("/32in", "13 | /32in", "14 | /32in", "20", "32")]
        [InlineData("mm", "10.32 | mm", "11.11 | mm", "15.88", "25.4")]
        public void ReverseTFAFindsTheNearestNozzlesOrNoSolution(string nozzleUnit, string size13, string size14, string size20, string size32)
        {
            using var phone = OpenBitMenu();
            // The nozzle size unit is set straight on App before the page opens; the second data
            // row names the same sizes in mm, where 13/32 in ≈ 10.32 mm and 32/32 in = 25.4 mm.
            phone.OnUiThread(() => ((App)phone.App).drillingUnits.NozzleSizeUnit = nozzleUnit);
            phone.Run("tap Reverse TFA");
            phone.Run("set NozzleQuantityTextBox 3");
            var screen = phone.Run("set TargetTFATextBox 0.4");
            // Two 13/32 in nozzles and one 14/32 in give 0.7854 × (2 × 0.1650 + 0.1914) ≈ 0.41
            // in², the closest to 0.4.
            Assert.Contains("0.41", screen);
            Assert.Contains("Size: | " + size13 + " | Quantity: | 2", screen);
            Assert.Contains("Size: | " + size14 + " | Quantity: | 1", screen);

            // Three nozzles of the largest size, 20/32 in, give 0.92 in^2; the last size of the list, 32/32 in, reaches it.
            Assert.Contains("No Solution", phone.Run("set TargetTFATextBox 1"));
            // Tapping the shown upper size opens its picker; widening the range to 32/32 in lets 1
            // in² be reached.
            phone.Run("tap " + size20);
            phone.Run("set TFAToPicker " + size32);
            Assert.DoesNotContain("No Solution", phone.Run("tap OK"));
        }
    }
}
