/*
 * Checks the home page and the drawer. It covers the tabs and the six module tiles at start, the
 * About popup, how a chosen unit set with one unit changed carries into a calculator, and the
 * message from the stuck pipe tile.
 */
using DordaVel;
using PhoneHost;
using Xunit;

namespace DordaVel.Tests
{
    public class MainMenusTests
    {
        [Fact]
        public void StartShowsTheTwoTabsAndTheSixModuleTiles()
        {
            using var phone = new Phone();
            // Start returns the first screen; the calculator tab starts selected and the
            // favourites tab unselected.
            var screen = phone.Start();

            Assert.Contains("*<CubesCalculatorSelected>", screen);
            Assert.Contains("*<favouritesstarnotselected>", screen);
            foreach (var tile in new[] { "Bit Calculations", "Mud Pumps", "Hydraulics", "Surveys", "Stuck Pipe", "Tubular" })
                Assert.Contains("*" + tile, screen);
            Assert.IsType<MainPage>(phone.CurrentPage);
        }

        [Fact]
        public void DrawerOpensTheAboutPopup()
        {
            using var phone = new Phone();
            phone.Start();

            // A swipe opens the drawer.
            phone.Run("swipe");
            var about = phone.Run("tap About");
            Assert.Contains("Drilling Studio: Limited Version", about);
            Assert.Contains("Release: 1.0", about);
        }

        [Fact]
        public void UnitSetsChooseTheUnitsACalculatorWorksIn()
        {
            using var phone = new Phone();
            phone.Start();
            phone.Run("swipe");
            phone.Run("tap Unit Sets");
            phone.Run("tap Metric");
            // One unit of the Metric set is changed, which the calculator below must follow.
            phone.Run("set VelocityUnit ft/s");
            phone.Run("back");
            phone.Run("tap Bit Calculations");
            phone.Run("tap Nozzle Velocity");

            // 1.5 m^3/min through 300 mm^2 is 396.26 gpm through 0.465 in^2: 273.39 ft/s (83.33 m/s).
            phone.Run("set FlowEntryTextBox 1.5");
            // Carriage returns are stripped because the value and its unit are on separate lines.
            Assert.Contains("273.39\nft/s", phone.Run("set TFAEntryTextBox 300").Replace("\r", ""));
        }

        [Fact]
        public void StuckPipeSaysItIsNotInThisVersion()
        {
            using var phone = new Phone();
            phone.Start();

            // The Stuck Pipe tile only shows this message.
            Assert.Contains("The stuck pipe module is not in this version.", phone.Run("tap Stuck Pipe"));
        }
    }
}
