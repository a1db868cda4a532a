using System.Linq;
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
            var screen = phone.Start();

            Assert.Contains("*<CubesCalculatorSelected>", screen);
            Assert.Contains("*<favouritesstarnotselected>", screen);
            foreach (var tile in new[] { "Bit Calculations", "Mud Pumps", "Hydraulics", "Surveys", "Stuck Pipe", "Tubular" })
                Assert.Contains("*" + tile, screen);
            Assert.IsType<MainPage>(phone.CurrentPage);
        }

        [Fact]
        public void DrawerOpensUnitSetsAndTheAboutPopup()
        {
            using var phone = new Phone();
            phone.Start();

            Assert.Contains("not found: Units", phone.Run("tap Units"));
            phone.Run("swipe");
            Assert.Contains("== Unit Sets ==", phone.Run("tap Unit Sets"));
            phone.Run("back");
            phone.Run("swipe");
            var about = phone.Run("tap About");
            Assert.Contains("Drilling Studio: Limited Version", about);
            Assert.Contains("Release: 1.0", about);
        }

        [Fact]
        public void UnitSetsChangeWhatThePagesRead()
        {
            using var phone = new Phone();
            phone.Start();
            phone.Run("swipe");
            phone.Run("tap Unit Sets");
            var units = ((App)phone.App).drillingUnits;

            phone.Run("tap Metric");
            Assert.Equal("m^3/min", units.FlowRateUnit);
            Assert.Equal("mm", units.NozzleSizeUnit);

            Assert.Contains("[PressureUnit] = psi", phone.Run("tap Imperial"));
            phone.Run("set MudWeightUnit SG");
            Assert.Equal("SG", units.MudWeightUnit);
            Assert.Equal(8.3454 * 1.2, 1.2 * units.MudWeightToImperial[units.MudWeightUnit], 3);
        }

        [Fact]
        public void FavouritesSelectionTicksTheSharedList()
        {
            using var phone = new Phone();
            phone.Start();
            phone.Run("swipe");
            phone.Run("tap Favourites");

            phone.Run("set EMW true");
            var app = (App)phone.App;
            Assert.True(app.FavouriesMenuApp.FavouriteList.Single(m => m.MenuTitle == "EMW").MenuFavEnabled);
            phone.Run("back");
            Assert.False(app.clickedDrawer);
        }

        [Fact]
        public void StuckPipeSaysItIsNotInThisVersion()
        {
            using var phone = new Phone();
            phone.Start();

            Assert.Contains("The stuck pipe module is not in this version.", phone.Run("tap Stuck Pipe"));
            Assert.DoesNotContain("-- alert --", phone.Run("tap OK"));
        }
    }
}
