/*
 * Ticks calculator tiles on the Favourites page, reached through the drawer, then checks the home
 * page's favourites tab. The checks cover which tiles the tab lists and in what order, that
 * unticking removes a tile, and that each tile opens its own calculator.
 */
using PhoneHost;
using Xunit;

namespace DordaVel.Tests
{
    public class FavouritesTests
    {
        /// <summary>
        /// Each title names a switch on the Favourites page; "set ... true" ticks it, and the back
        /// arrow returns to the home page.
        /// </summary>
        static Phone StartWithFavourites(params string[] titles)
        {
            var phone = new Phone();
            phone.Start();
            phone.Run("swipe");
            phone.Run("tap Favourites");
            foreach (var title in titles)
                phone.Run("set " + title + " true");
            phone.Run("tap BackArrow24");
            return phone;
        }

        [Fact]
        public void FavouritesTabShowsTheTickedTilesAndFollowsAnUntick()
        {
            using var phone = StartWithFavourites("Nozzle Velocity", "Duplex Pump", "EMW");

            // Tapping the tab swaps the two tab icons, so the star now shows as selected.
            var tab = phone.Run("tap favouritesstarnotselected");
            Assert.Contains("*<CubesCalculatorNotSelected>", tab);
            Assert.Contains("*<favouritesstarselected>", tab);
            // The tiles must appear in this order; carriage returns are stripped so the check
            // holds with either line ending.
            Assert.Contains("*Nozzle Velocity\n*Duplex Pump\n*EMW", tab.Replace("\r", ""));
            Assert.DoesNotContain("*Bit Calculations", tab);

            phone.Run("swipe");
            phone.Run("tap Favourites");
            // Unticking from the drawer and going back must update the tab that is already
            // showing.
            phone.Run("set Duplex Pump false");
            var after = phone.Run("back");
            Assert.DoesNotContain("*Duplex Pump", after);
            Assert.Contains("*EMW", after);
        }

        [Fact]
        public void AFavouriteTileOpensItsCalculatorAndBackReturnsHome()
        {
            using var phone = StartWithFavourites("Impact Force", "Surge/Swab");
            phone.Run("tap favouritesstarnotselected");

            phone.Run("tap Surge/Swab");
            Assert.IsType<HydraulicsSurgeSwabBP>(phone.CurrentPage);
            phone.Run("back");
            phone.Run("tap Impact Force");
            Assert.IsType<BitImpactMain>(phone.CurrentPage);
            phone.Run("back");
            // Each "back" returns from a calculator to the home page rather than into another
            // calculator.
            Assert.IsType<MainPage>(phone.CurrentPage);
        }
    }
}
