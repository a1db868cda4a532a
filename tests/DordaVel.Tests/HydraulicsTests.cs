using System.Linq;
using DordaVel;
using PhoneHost;
using Syncfusion.SfNumericTextBox.XForms;
using Xamarin.Forms;
using Xunit;

namespace DordaVel.Tests
{
    public class HydraulicsTests
    {
        // Pipe OD, pipe ID, pipe length, hole depth, hole ID, casing depth, casing ID, mud weight,
        // PV, YP, flow: 8.5 in hole, 5 in pipe to 10000 ft, 10 ppg, PV 20, YP 15, 500 gpm.
        static readonly double[] Well = { 5, 4.276, 10000, 10000, 8.5, 0, 0, 10, 20, 15, 500 };

        // Starts the app with the inputs the hydraulics pages share already typed (as an earlier
        // page leaves them in App), and opens the menu's tile.
        static Phone Open(string tile, double[] inputs, int unitSet = 0)
        {
            // The menu's tiles wait 100 ms before they open a page.
            var phone = new Phone { QuietPeriod = System.TimeSpan.FromMilliseconds(300) };
            phone.Start();
            phone.OnUiThread(() =>
            {
                var app = (App)phone.App;
                app.drillingUnits.SetUnitSet(unitSet);
                app.HydraulicPipeOD = inputs[0];
                app.HydraulicPipeID = inputs[1];
                app.HydraulicPipeLength = inputs[2];
                app.HydraulicHoleDepth = inputs[3];
                app.HydraulicHoleID = inputs[4];
                app.HydraulicCasingDepth = inputs[5];
                app.HydraulicCasingID = inputs[6];
                app.HydraulicMudWeight = inputs[7];
                app.HydraulicPV = inputs[8];
                app.HydraulicYP = inputs[9];
                app.HydraulicFlowRate = inputs[10];
                return 0;
            });
            phone.Run("tap Hydraulics");
            phone.Run("tap " + tile);
            return phone;
        }

        static T Find<T>(Phone phone, string name) where T : Element
        {
            var page = phone.CurrentPage;
            return phone.OnUiThread(() => page.FindByName<T>(name));
        }

        static double Result(Phone phone) =>
            double.Parse(Find<Label>(phone, "PressureDropTextBox").Text, System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void EmwGivesTheCirculatingDensityMarksImpossibleGeometryAndClears()
        {
            var inputs = (double[])Well.Clone();
            inputs[10] = 0;
            using var phone = Open("EMW", inputs);

            Assert.Contains("10.449", phone.Run("set FlowEntryTextBox 500"));
            Assert.Contains("EMW: (10.449, 1000) (10.449, 2000)", phone.Run("tap Chart"));
            phone.Run("tap Calculate");
            phone.Run("set PipeODEntryTextBox 9");
            Assert.Equal(Color.Red, Find<SfNumericTextBox>(phone, "PipeODEntryTextBox").TextColor);
            Assert.Equal(0, Result(phone));

            Assert.Contains("[FlowEntryTextBox] = 0", phone.Run("tap Bin"));
        }

        [Theory]
        [InlineData(7, 600, 0, 13.763)]       // turbulent: Re 4457
        [InlineData(215.9, 1.9, 1, 1252.132)] // laminar, metric: mm, m^3/min, kg/m^3; the flow keeps its decimals
        public void EmwFollowsTheFlowRegimeInEitherUnitSet(double holeID, double flow, int unitSet, double emw)
        {
            var inputs = unitSet == 0 ? (double[])Well.Clone() : new[] { 127, 108.61, 3048, 3048, 0, 0, 0, 1198.3, 20, 15, 0 };
            inputs[4] = holeID;
            inputs[10] = flow;
            using var phone = Open("EMW", inputs, unitSet);

            Assert.Equal(emw, Result(phone), 3);
        }

        [Fact]
        public void IntPressLossShowsThePressureAndPlotsItWithTheHydrostatic()
        {
            using var phone = Open("Int Press Loss", Well);

            Assert.Equal(5433.275, Result(phone), 3);
            var chart = phone.Run("tap Chart");
            Assert.Contains("(5433.275, 10000)", chart);
            Assert.Contains("Hydrostatic: (520, 1000)", chart);

            // In kPa the page shows the same pressure in that unit: 5433.275 psi / 0.145038.
            phone.Run("back");
            phone.OnUiThread(() => ((App)phone.App).drillingUnits.PressureUnit = "kPa");
            phone.Run("tap Int Press Loss");
            Assert.Equal(37461.046, Result(phone), 3);
        }

        [Theory]
        [InlineData(0, 0, 233.275)]          // no casing: open hole to the pipe's end
        [InlineData(10000, 8.835, 203.021)]  // the pipe ends inside the casing
        [InlineData(6000, 8.835, 215.123)]   // cased to 6000 ft, open hole below
        public void AnnPressLossSumsTheCasedAndOpenHoleSections(double casingDepth, double casingID, double loss)
        {
            var inputs = (double[])Well.Clone();
            inputs[5] = casingDepth;
            inputs[6] = casingID;
            using var phone = Open("Ann Press Loss", inputs);

            Assert.Equal(loss, Result(phone), 3);
        }

        [Fact]
        public void SurgeSwabPlotsSurgeAboveAndSwabBelowTheMudWeight()
        {
            using var phone = Open("Surge/Swab", Well);
            phone.Run("tap Chart");
            var points = ((HydraulicsSurgeSwabBP)phone.CurrentPage).chartData.AnnPressurePipeBPResults.ToList();

            Assert.Equal(21, points.Count);
            Assert.All(points, p => Assert.True(p.YAxis > 10 && p.YYAxis < 10));
            Assert.Equal(11.695, points.Single(p => p.XAxis == 10).YAxis, 3);   // turbulent: clinging velocity
            Assert.Equal(10.545, points.Single(p => p.XAxis == 20).YAxis, 3);   // laminar by the equivalent viscosity
            Assert.Equal(9.558, points.Single(p => p.XAxis == 90).YYAxis, 3);
        }

        [Fact]
        public void MenuDrawerOpensFavouritesUnitSetsAndAbout()
        {
            using var phone = new Phone();
            phone.Start();
            phone.Run("tap Hydraulics");

            phone.Run("swipe");
            Assert.Contains("== FavouritesSelection ==", phone.Run("tap Favourites"));
            phone.Run("back");
            phone.Run("swipe");
            Assert.Contains("== Unit Sets ==", phone.Run("tap Unit Sets"));
            phone.Run("back");
            phone.Run("swipe");
            Assert.Contains("Release: 1.0", phone.Run("tap About"));
        }
    }
}
