/*
 * Keeps, as properties on the one Application object, the values the calculator pages carry
 * between visits: units, favourites, each bit page's inputs and nozzle lists, grading lists, mud
 * pumps, hydraulics inputs and surveys. Pages reach it through Application.Current cast to App, as
 * BitHydraulicsPage does. They write an input as its entry changes and read it back in
 * OnAppearing, so a value outlives popping the page and pushing a new instance.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// The application: holds the state the pages share and starts on the home page inside a
    /// NavigationPage, so every page pushes and pops on one navigation stack.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// The bit hydraulics pages take this object as their units, so a unit picked on one page
        /// changes the conversions on all of them.
        /// </summary>
        public DrillingUnits drillingUnits { get; set; } = new DrillingUnits();

        #region Menus and favourites
        public FavouritesList FavouritesMenuApp { get; set; } = new FavouritesList();
        public bool favouritesChangedBool { get; set; }
        public bool clickedDrawer { get; set; }
        #endregion

        #region Bit calculations
        /// <summary>
        /// Bit page inputs are stored in the user's chosen units and named by input and page.
        /// BitHydraulicsPage treats zero as unset and shows no new result until every input of that
        /// page is non-zero.
        /// </summary>
        public double _flowRateBitNozzleVel { get; set; }
        public double _TFABitNozzleVel { get; set; }
        public bool _PopoutFlowClosedBitNozzleVel { get; set; }
        public bool _PopoutTFAClosedBitNozzleVel { get; set; }
        public double _flowRateBitImpact { get; set; }
        public double _TFABitImpact { get; set; }
        public double _MWBitImpact { get; set; }
        public bool _PopoutFlowClosedBitImpact { get; set; }
        public bool _PopoutTFAClosedBitImpact { get; set; }
        public bool _PopoutMWClosedBitImpact { get; set; }
        public double _flowRateBitPower { get; set; }
        public double _TFABitPower { get; set; }
        public double _MWBitPower { get; set; }
        public bool _PopoutFlowClosedBitPower { get; set; }
        public bool _PopoutTFAClosedBitPower { get; set; }
        public bool _PopoutMWClosedBitPower { get; set; }
        public double _flowRateBitPressureDrop { get; set; }
        public double _TFABitPressureDrop { get; set; }
        public double _MWBitPressureDrop { get; set; }
        public bool _PopoutFlowClosedBitPressureDrop { get; set; }
        public bool _PopoutTFAClosedBitPressureDrop { get; set; }
        public bool _PopoutMWClosedBitPressureDrop { get; set; }
        /// <summary>
        /// This is the power per area page's fourth input, and it sits in that page's Inputs with
        /// the others. A zero here also holds back its result, and the delete bin sets it back to
        /// zero.
        /// </summary>
        public double _holeSizeBitPower { get; set; }
        public bool _PopoutHoleSizeClosedBitPower { get; set; }
        /// <summary>
        /// One nozzle list per page; a bit page's delete bin clears only the list its NozzleList
        /// names.
        /// </summary>
        public ObservableCollection<NozzleDB> nozzleDBList { get; set; } = new ObservableCollection<NozzleDB>();
        public ObservableCollection<NozzleDB> nozzleDBListImpact { get; set; } = new ObservableCollection<NozzleDB>();
        public ObservableCollection<NozzleDB> nozzleDBListPower { get; set; } = new ObservableCollection<NozzleDB>();
        /// <summary>
        /// The pressure loss page gives this list to the impact page's nozzle input, so those two
        /// pages share an input page but not a list.
        /// </summary>
        public ObservableCollection<NozzleDB> nozzleDBListPressureDrop { get; set; } = new ObservableCollection<NozzleDB>();
        public ObservableCollection<NozzleDB> nozzleDBListStandAlone { get; set; } = new ObservableCollection<NozzleDB>();
        public ObservableCollection<Nozzle> NearestNozzle { get; set; } = new ObservableCollection<Nozzle>();
        #endregion

        #region Bit grading
        public FixedGradingDescription CurrentFixGradingItem { get; set; }
        public ObservableCollection<FixedGradingDescription> fixedGradingList { get; set; } = new ObservableCollection<FixedGradingDescription>();
        public ObservableCollection<FixedGradingDescription> rollerGradingList { get; set; } = new ObservableCollection<FixedGradingDescription>();
        #endregion

        #region Mud pumps
        public ObservableCollection<MudPumps> mudPumps { get; set; } = new ObservableCollection<MudPumps>();
        #endregion

        #region Hydraulics
        public double HydraulicPipeOD { get; set; }
        public double HydraulicPipeID { get; set; }
        public double HydraulicPipeLength { get; set; }
        public double HydraulicHoleDepth { get; set; }
        public double HydraulicHoleID { get; set; }
        public double HydraulicCasingDepth { get; set; }
        public double HydraulicCasingID { get; set; }
        public double HydraulicMudWeight { get; set; }
        public double HydraulicPV { get; set; }
        public double HydraulicYP { get; set; }
        public double HydraulicFlowRate { get; set; }
        #endregion

        #region Surveys
        public ObservableCollection<SurveysDescription> SurveyCollection { get; set; } = new ObservableCollection<SurveysDescription>();
        #endregion

        #region Tubular
        public bool metricUnits { get; set; }
        #endregion

        public App()
        {
            MainPage = new NavigationPage(new MainPage());
        }
    }
}
