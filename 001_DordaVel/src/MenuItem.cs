using System.Collections.Generic;
using System.ComponentModel;

namespace DordaVel
{
    /// <summary>
    /// One row of a drawer menu: its title and icon.
    /// </summary>
    public class MenuItem
    {
        public string MenuTitle { get; set; }
        public string MenuPicture { get; set; }
    }

    /// <summary>
    /// The drawer menu every menu page shows.
    /// </summary>
    public class HamburgerMenuInfo
    {
        public List<MenuItem> hamburgerMenuList = new List<MenuItem>
        {
            new MenuItem { MenuTitle = "Favourites", MenuPicture = "favouritesstarnotselected.png" },
            new MenuItem { MenuTitle = "Unit Sets", MenuPicture = "UnitSets.png" },
            new MenuItem { MenuTitle = "About", MenuPicture = "About.png" }
        };
    }

    /// <summary>
    /// One entry per calculator tile of the module menus; a ticked entry is a favourite.
    /// </summary>
    public class FavouritesList
    {
        public class MenuItem : DordaVel.MenuItem, INotifyPropertyChanged
        {
            bool menuFavEnabled;

            public bool MenuFavEnabled
            {
                get { return menuFavEnabled; }
                set
                {
                    menuFavEnabled = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MenuFavEnabled)));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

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
            new MenuItem { MenuTitle = "Pumping Rate", MenuPicture = "MudPump.png" },
            new MenuItem { MenuTitle = "Duplex Pump", MenuPicture = "MudPump.png" },
            new MenuItem { MenuTitle = "Triplex Pump", MenuPicture = "MudPump.png" },
            new MenuItem { MenuTitle = "Pump Setup", MenuPicture = "MudPump.png" },
            new MenuItem { MenuTitle = "Ann Press Loss", MenuPicture = "HydraulicsPressure.png" },
            new MenuItem { MenuTitle = "Int Press Loss", MenuPicture = "HydraulicsIntPressure.png" },
            new MenuItem { MenuTitle = "Surge/Swab", MenuPicture = "HydraulicsSurgeSwab.png" },
            new MenuItem { MenuTitle = "EMW", MenuPicture = "HydraulicsECD.png" }
        };
    }
}
