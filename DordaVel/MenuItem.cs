/*
 * Defines the drawer menu's rows and the list of calculator tiles that can be favourites.
 * RunSelection handles a tapped drawer row: it waits, drops the tap if another is already being
 * handled, closes the drawer, and then opens the favourites page, opens the unit set page or shows
 * the about popup. The shared clickedDrawer flag on the app is what links overlapping taps.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Syncfusion.ListView.XForms;
using Syncfusion.SfNavigationDrawer.XForms;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// One row of a drawer menu: its title and icon.
    /// </summary>
    public class MenuItem
    {
        public string MenuTitle { get; set; }
        /// <summary>
        /// The image file name shown beside the title.
        /// </summary>
        public string MenuPicture { get; set; }
    }

    /// <summary>
    /// The drawer menu every menu page shows.
    /// </summary>
    public class HamburgerMenuInfo
    {
        /// <summary>
        /// The rows appear in this order. RunSelection matches them by MenuTitle, so a renamed
        /// title here must also change there.
        /// </summary>
        public List<MenuItem> hamburgerMenuList = new List<MenuItem>
        {
            new MenuItem { MenuTitle = "Favourites", MenuPicture = "favouritesstarnotselected.png" },
            new MenuItem { MenuTitle = "Unit Sets", MenuPicture = "UnitSets.png" },
            new MenuItem { MenuTitle = "About", MenuPicture = "About.png" }
        };

        /// <summary>
        /// Runs the drawer item the user tapped on a menu page. The app's clickedDrawer drops taps
        /// that come while one is being handled; FavouritesSelection clears it when it closes.
        /// </summary>
        internal static async Task RunSelection(Page page, SfNavigationDrawer navigationDrawer, SfListView listView, SfPopupLayout popupAbout, MenuItem item)
        {
            var app = (App)Application.Current;
            // The flag is read only after this wait. Two taps inside the wait both resume, the
            // first sets the flag, and the second then returns.
            await Task.Delay(600);
            if (app.clickedDrawer) return;
            app.clickedDrawer = true;

            navigationDrawer.ToggleDrawer();
            // Clears the tapped row's selection on the drawer list.
            listView.SelectedItem = null;
            // A title that matches no case only closes the drawer, and the flag is cleared below.
            switch (item.MenuTitle)
            {
                case "Favourites":
                    await page.Navigation.PushAsync(new FavouritesSelection());
                    break;
                case "Unit Sets":
                    await page.Navigation.PushAsync(new UnitSelectionPage());
                    break;
                case "About":
                    popupAbout.Show(false);
                    break;
            }
            // This runs only after the push or popup call returns, so taps during navigation are
            // still dropped.
            app.clickedDrawer = false;
        }
    }

    /// <summary>
    /// One entry per calculator tile of the module menus; a ticked entry is a favourite.
    /// </summary>
    public class FavouritesList
    {
        /// <summary>
        /// Inside FavouritesList, MenuItem means this nested type, which hides DordaVel.MenuItem
        /// and adds the favourite tick.
        /// </summary>
        public class MenuItem : DordaVel.MenuItem
        {
            public bool MenuFavEnabled { get; set; }
        }

        /// <summary>
        /// There are 16 entries, and none is ticked at first because MenuFavEnabled defaults to
        /// false. Titles such as "Duplex Pump", "Reverse TFA" and "Ann Press Loss" are the same
        /// titles those pages give themselves.
        /// </summary>
        public List<MenuItem> FavouriteList = new List<MenuItem>
        {
            new MenuItem { MenuTitle = "Fixed Grading", MenuPicture = "FixBitGrading.png" },
            new MenuItem { MenuTitle = "Roller Grading", MenuPicture = "RollerConeGrading.png" },
            new MenuItem { MenuTitle = "Nozzle Velocity", MenuPicture = "VelocityAtBit.png" },
            new MenuItem { MenuTitle = "Impact Force", MenuPicture = "BitImpactForce.png" },
            new MenuItem { MenuTitle = "Power/Area", MenuPicture = "BitHorsePowerArea.png" },
            new MenuItem { MenuTitle = "Pressure Loss", MenuPicture = "BitPressureDrop.png" },
            new MenuItem { MenuTitle = "TFA", MenuPicture = "NozzlesToTFA.png" },
            new MenuItem { MenuTitle = "Reverse TFA", MenuPicture = "ReverseTFAToNozzles.png" },
            new MenuItem { MenuTitle = "Pumping Rate", MenuPicture = "PumpingRate.png" },
            new MenuItem { MenuTitle = "Duplex Pump", MenuPicture = "DuplexPump.png" },
            new MenuItem { MenuTitle = "Triplex Pump", MenuPicture = "TriplexPump.png" },
            new MenuItem { MenuTitle = "Pump Setup", MenuPicture = "PumpSetup.png" },
            new MenuItem { MenuTitle = "Ann Press Loss", MenuPicture = "HydraulicsPressure.png" },
            new MenuItem { MenuTitle = "Int Press Loss", MenuPicture = "HydraulicsIntPressure.png" },
            new MenuItem { MenuTitle = "Surge/Swab", MenuPicture = "HydraulicsSurgeSwab.png" },
            new MenuItem { MenuTitle = "EMW", MenuPicture = "HydraulicsECD.png" }
        };
    }
}
