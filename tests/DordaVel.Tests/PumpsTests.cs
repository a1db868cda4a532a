/*
 * Checks the mud pump pages. Pumps are put straight into App's mudPumps list, or added on the Add
 * Pump page, and the Pump Setup list, Pumping Rate table and chart, and the duplex and triplex
 * single-pump calculators are read through the screen text. Caption colours come from private
 * Label fields by reflection, and some checks read App's pump list directly. Every test uses a 300
 * ms quiet period.
 */
using System;
using System.Linq;
using System.Reflection;
using DordaVel;
using PhoneHost;
using Xamarin.Forms;
using Xunit;

namespace DordaVel.Tests
{
    public class PumpsTests
    {
        // Two pumps: duplex 6 in liner, 2 in rod, 16 in stroke, 90 % (0.15863 bbl per stroke) and
        // triplex 6 in liner, 12 in stroke, 90 % (0.09448 bbl per stroke).
        static void AddTwoPumps(Phone phone)
        {
            // The list is taken from App here, but the pumps are added on the UI thread.
            var pumps = ((App)phone.App).mudPumps;
            phone.OnUiThread(() =>
            {
                pumps.Add(new MudPumps { PumpNumber = 1, PumpType = "Duplex", LinerSize = 6, RodSize = 2, StrokeLength = 16, Efficiency = 90, CurrentUnit = "in" });
                pumps.Add(new MudPumps { PumpNumber = 2, PumpType = "Triplex", LinerSize = 6, StrokeLength = 12, Efficiency = 90, CurrentUnit = "in" });
                return 0;
            });
        }

        /// <summary>
        /// Reads the colour of a private Label field of the current page by its field name, so
        /// renaming that field breaks these checks.
        /// </summary>
        static Color CaptionColor(Phone phone, string field) => phone.OnUiThread(() =>
            ((Label)phone.CurrentPage.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(phone.CurrentPage)).TextColor);

        [Fact]
        public void PumpSetupListsThePumpsTotalsTheirOutputAndDeletesOne()
        {
            using var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(300) };
            phone.Start();
            AddTwoPumps(phone);
            phone.Run("tap Mud Pumps");

            var setup = phone.Run("tap Pump Setup");
            Assert.Contains("*Pump:  | 1 | Duplex | Liner:  | 6 | in | Rod:  | 2 | in | Stroke:  | 16 | in", setup);
            Assert.Contains("*Pump:  | 2 | Triplex | Liner:  | 6 | in | Rod:  | Stroke:  | 12 | in", setup);
            // The total is 0.15863 + 0.09448 = 0.253 bbl per stroke, with the value and its unit
            // on separate lines.
            Assert.Contains("0.253" + Environment.NewLine + "bbl", setup);
            // The delete button tapped is the first pump's, and it asks before deleting.
            Assert.Contains("Do you really want to delete?", phone.Run("tap DeleteCircle"));
            var deleted = phone.Run("tap Yes");
            Assert.DoesNotContain("Duplex", deleted);
            // The remaining triplex is numbered 1 and the total drops to its 0.094.
            Assert.Contains("*Pump:  | 1 | Triplex", deleted);
            Assert.Contains("0.094", deleted);
        }

        [Fact]
        public void AddPumpMarksImpossibleSizesAndGoingBackAddsThePump()
        {
            using var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(300) };
            phone.Start();
            phone.Run("tap Mud Pumps");
            phone.Run("tap Pump Setup");
            phone.Run("tap + Add Pump");

            phone.Run("set LinerDiameterTextBox 6");
            phone.Run("set RodDiameterTextBox 6");
            // A 6 in rod in a 6 in liner is impossible, so the rod caption turns red.
            Assert.Equal(Color.Red, CaptionColor(phone, "RodDiameterText"));
            phone.Run("set RodDiameterTextBox 2");
            // With a 2 in rod, the liner caption is back to dark gray.
            Assert.Equal(Color.DarkGray, CaptionColor(phone, "LinerDiameterText"));

            phone.Run("tap Triplex Pump");
            // Choosing a triplex disables the rod box, and typing into it is refused.
            Assert.Contains("disabled: RodDiameterTextBox", phone.Run("set RodDiameterTextBox 3"));
            phone.Run("set StrokeLengthTextBox 12");
            var list = phone.Run("tap BackArrow24");

            // Efficiency was never typed and shows 100 %.
            Assert.Contains("*Pump:  | 1 | Triplex | Liner:  | 6 | in | Rod:  | Stroke:  | 12 | in | Efficiency:  | 100 | %", list);
            var pump = ((App)phone.App).mudPumps.Single();
            // The rod typed before choosing the triplex is not kept.
            Assert.Equal(0, pump.RodSize);
        }

        [Fact]
        public void PumpingRateTabulatesAndPlotsEachPumpAndTheTotalInTheVolumeUnit()
        {
            using var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(300) };
            phone.Start();
            AddTwoPumps(phone);
            ((App)phone.App).drillingUnits.VolumeUnit = "gal";
            // The pumps keep the inches they were entered in after the length unit changes.
            ((App)phone.App).drillingUnits.LengthUnit = "mm";
            phone.Run("tap Mud Pumps");

            var table = phone.Run("tap Pumping Rate");
            Assert.Contains("Pumping Rate (gal/min)", table);
            Assert.Contains("SPM | Total Flow | Pump 1 | Pump 2", table);
            // Converted at 42 gal per bbl: 0.15863 × 42 × 10 = 66.62 and 0.09448 × 42 × 10 =
            // 39.68, for a total of 106.30 at 10 SPM.
            Assert.Contains("10 | 106.30 | 66.62 | 39.68", table);
            // At 150 SPM, 0.15863 × 42 × 150 = 999.37.
            Assert.Contains("150 | 1,594.58 | 999.37 | 595.21", table);
            // The chart plots each pump over SPM in steps of 10.
            Assert.Contains("Pump 2: (10, 39.68) (20, 79.36)", phone.Run("tap Chart"));

            phone.Run("tap Calculate");
            // Calculate returns from the chart to the table, and Pump Setup opens the pump list
            // page.
            Assert.Contains("== PumpsOutputManage ==", phone.Run("tap Pump Setup"));
            phone.Run("tap BackArrow24");
            // The bin clears the table and removes every pump from App.
            Assert.DoesNotContain("SPM", phone.Run("tap Bin"));
            Assert.Empty(((App)phone.App).mudPumps);
        }

        [Fact]
        public void DuplexGivesTheOutputPerStrokePlotsTheChosenSweepAndResets()
        {
            using var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(300) };
            phone.Start();
            phone.Run("tap Mud Pumps");
            phone.Run("tap Duplex Pump");

            phone.Run("set LinerDiameterTextBox 6");
            phone.Run("set RodDiameterTextBox 2");
            // At 100 % efficiency, 0.15863 × 12/16 / 0.9 = 0.132 bbl per stroke.
            Assert.Contains("0.132" + Environment.NewLine + "bbl/stroke", phone.Run("set StrokeLengthTextBox 12"));
            phone.Run("set StrokeLengthTextBox 0");
            // A zero stroke turns the stroke caption red.
            Assert.Equal(Color.Red, CaptionColor(phone, "StrokeLengthText"));
            phone.Run("set StrokeLengthTextBox 12");

            phone.Run("tap Rod");
            // Choosing Rod sweeps the rod from 0 in: (2 × 6² − 0²) / (2 × 6² − 2²) = 72/68, and
            // 0.132 × 72/68 ≈ 0.14.
            Assert.Contains("Rod Dia: (0.14, 0) (0.138, 1) (0.132, 2)", phone.Run("tap Chart"));
            phone.Run("tap Calculate");
            var reset = phone.Run("tap Bin");
            Assert.Contains("[LinerDiameterTextBox] = 0", reset);
            // The bin zeroes the inputs and sets the sweep choice back to None.
            Assert.Contains("*(x) None", reset);
        }

        [Fact]
        public void TriplexGivesTheOutputPerStrokeInMetricUnits()
        {
            using var phone = new Phone { QuietPeriod = TimeSpan.FromMilliseconds(300) };
            phone.Start();
            // Unit set 1 is metric, so lengths are in mm and volumes in m³.
            phone.OnUiThread(() => { ((App)phone.App).drillingUnits.SetUnitSet(1); return 0; });
            phone.Run("tap Mud Pumps");
            phone.Run("tap Triplex Pump");

            phone.Run("set LinerDiameterTextBox 152.4");
            // 152.4 mm and 304.8 mm are 6 in and 12 in: 0.09448 / 0.9 ≈ 0.105 bbl, about 0.017 m³
            // per stroke.
            var output = phone.Run("set StrokeLengthTextBox 304.8");
            Assert.Contains("0.017" + Environment.NewLine + "m^3/stroke", output);
            // A triplex has no rod field.
            Assert.DoesNotContain("Rod", output);

            phone.Run("tap Efficiency");
            // Sweeping efficiency gives 0 at 0 % and 0.0017 m³, shown as 0.002, at 10 %.
            Assert.Contains("Efficiency: (0, 0) (0.002, 10)", phone.Run("tap Chart"));
        }
    }
}
