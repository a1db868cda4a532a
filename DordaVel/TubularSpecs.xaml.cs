/*
 * Fills the Tubulars page with its fixed reference data: six picker lists of filter text and three
 * tables of drill pipe, heavy-weight and drill collar specifications. All of it is built in the
 * constructor, after InitializeComponent has created the controls. The picker lists become the
 * ItemsSource of ConnectionFilterPicker and ODFilterPicker, and FilterData matches the selected
 * text against ConnectionName and PipeOD on the rows. The three ObservableCollections reach the
 * list views last. There, cards bind each row field by name, and inch sizes pass through the unit
 * converter while app.metricUnits is set. The tab handlers swap picker lists and list visibility
 * but keep reusing these same collections.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using Color = Xamarin.Forms.Color;

using Newtonsoft.Json;
using DordaVel.ViewModels;
using DrillingCommon;

namespace DordaVel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TubularSpecs : ContentPage
    {
        /// <summary>
        /// These are public so that XAML bindings resolved through BindingContext = this can reach
        /// them; bindings only see public properties. They are plain auto-properties without change
        /// notification. Assigning a new list to one after BindingContext is set does not refresh
        /// any view bound to it.
        /// </summary>
        public List<string> DrillPipeConnectionSelectionPicker { get; set; }
        /// <summary>
        /// ODFilterPicker shows this list when the page opens and after OnClickedDrillPipe.
        /// FilterData compares the selected entry with PipeOD on every row of all three tables, not
        /// only on the drill pipe rows, so the hidden lists are narrowed as well.
        /// </summary>
        public List<string> DrillPipeODSelectionPickerImp { get; set; }
        /// <summary>
        /// OnClickedHWDP makes this list the source of ConnectionFilterPicker. Its entries are
        /// compared with ConnectionName by plain equality, so they follow the heavy-weight row
        /// spellings and not the drill pipe ones.
        /// </summary>
        public List<string> HWDPConnectionSelectionPicker { get; set; }
        /// <summary>
        /// OD entries for the heavy-weight rows. OnClickedHWDP sets this list together with the
        /// connection list above, and each of the three tab handlers switches the two pickers as a
        /// pair before selecting index 0 in both.
        /// </summary>
        public List<string> HWDPODSelectionPickerImp { get; set; }
        /// <summary>
        /// Connection entries for the drill collar table, used by OnClickedDrillCollar. Drill
        /// collar rows are HWDPSpecs objects, so FilterData compares the same ConnectionName
        /// property as for heavy-weight rows.
        /// </summary>
        public List<string> DCConnectionSelectionPicker { get; set; }
        /// <summary>
        /// Drill collar OD entries. OnClickedDrillCollar pairs this list with
        /// DCConnectionSelectionPicker and then selects index 0 in both, which is "All" in each
        /// list.
        /// </summary>
        public List<string> DCODSelectionPickerImp { get; set; }
        /// <summary>
        /// This initializer runs before the constructor body, so Application.Current must already
        /// be an App when the page is created. If Current is null the cast yields null without an
        /// error. If Current is any other Application type, the cast throws InvalidCastException
        /// and the page is never built.
        /// </summary>
        App app = (App)Xamarin.Forms.Application.Current;
        /// <summary>
        /// Every call builds all six picker lists and all three tables again; nothing is shared
        /// between instances. Each spec value is display text with inch marks, mixed fractions or
        /// decimals, and nothing here parses or checks it. Any comparison or sort must parse first,
        /// because as text "9600" orders after "11520".
        /// </summary>
        public TubularSpecs()
        {
            // InitializeComponent has to run first. ConnectionFilterPicker, ODFilterPicker and the
            // three list views are only assigned by it, so using them any earlier throws
            // NullReferenceException.
            InitializeComponent();
            // The page opens in imperial units, as its highlighted Imperial button shows.
            app.metricUnits = false;

            // The three collections are created before either picker gets a selection. Setting
            // SelectedIndex raises SelectedIndexChanged, so any handler attached in the XAML runs
            // during construction. It finds these collections already present but still empty.
            // ObservableCollection is used so that a later Add, Remove or Clear reaches the bound
            // list views without ItemsSource being assigned again.
            drillPipeCollection = new ObservableCollection<TubularDrillPipeSpecs>();
            // Heavy-weight rows carry their bore in TubeID, not PipeID. ConverterFor lists TubeID
            // among the inch paths, so in metric mode the bore on a card from
            // CreateSpecificationCell converts to mm along with PipeOD, TJID, TJOD and
            // WallThickness.
            hwdpCollection = new ObservableCollection<HWDPSpecs>();
            // Drill collar rows reuse HWDPSpecs, so they have the same fields as the heavy-weight
            // rows. The fields are filled differently, though: Design and Type mean different
            // things in the two tables.
            dcCollection = new ObservableCollection<HWDPSpecs>();

            // This is a plain List<string>. A Picker only follows changes through
            // INotifyCollectionChanged, so an item added after the list becomes an ItemsSource
            // stays hidden until ItemsSource is assigned again. "All" has to stay at index 0.
            DrillPipeConnectionSelectionPicker = new List<string>();
            // FilterData tests the selected item against the literal "All", so this entry must
            // also keep that exact spelling. Any other wording becomes an ordinary filter value
            // that equals no ConnectionName, and selecting it would empty all three lists.
            DrillPipeConnectionSelectionPicker.Add("All");
            // Only the text links a picker entry to a row. Each entry has to equal a
            // ConnectionName in the drill pipe rows exactly, including the escaped inch mark, the
            // spaces and the hyphens. A row whose connection is not in this list cannot be picked
            // by connection.
            DrillPipeConnectionSelectionPicker.Add("2 3/8\" HT-SL-H90");
            // The same "2 7/8\" AOH" text is also in the drill collar list. Both the 2 7/8 in.
            // drill pipe AOH row and the 3 7/8 in. collar row use it, so this one filter value
            // matches a row in each of those two tables.
            DrillPipeConnectionSelectionPicker.Add("2 7/8\" AOH");
            // Two 2 7/8 in. drill pipe rows (G-105 and S-135) and three 3 1/8 in. drill collar
            // rows use this name. Choosing it while drill pipe is shown therefore also narrows the
            // hidden drill collar list to those three rows.
            DrillPipeConnectionSelectionPicker.Add("2 7/8\" HTPAC");
            // The heavy-weight list has the same entry, matching its 3 1/2 in. bore Integral row.
            // It also has a bare "5 1/2\" FH", which string equality keeps separate from this DSTJ
            // entry.
            DrillPipeConnectionSelectionPicker.Add("5 1/2\" FH DSTJ");
            // This entry matches only the S-135 FH VAM row. It shares the "5 1/2\" FH" prefix with
            // other names, but matching is by whole-string equality, so prefixes never combine
            // rows.
            DrillPipeConnectionSelectionPicker.Add("5 1/2\" FH VAM");
            // Five drill pipe rows use this text, spread over the 27.70 and 34.02 tubes in Range
            // II and Range III. With OD on "All", this entry lists both tube weights together.
            DrillPipeConnectionSelectionPicker.Add("6 5/8\" FH");
            // Nothing in the code sorts these entries, so the picker shows them in Add order. Here
            // that order runs alphabetically if case and hyphens are disregarded, e.g. "TT-M485"
            // after "TT585" and "uGPDS55" before "uXT40". A new entry lands wherever its Add call
            // is placed.
            DrillPipeConnectionSelectionPicker.Add("CTM26");
            // Only the 4 in. V-150 row on the 15.70 tube uses this name. Its torques are entered
            // directly rather than taken from TJYield.
            DrillPipeConnectionSelectionPicker.Add("CTM39");
            // Two rows match: Range II and Range III of the same Z-140 4 1/2 in. tube with an
            // identical tool joint.
            DrillPipeConnectionSelectionPicker.Add("CTM43");
            // Five CTM57 rows exist, on the 23.4, 26.3 and 28.7 tubes and in both ranges. With OD
            // on "All", choosing this entry shows all five.
            DrillPipeConnectionSelectionPicker.Add("CTM57");
            // The heavy-weight list holds the same text. Here it matches one 4 1/2 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("Delta 425");
            // Matches a single Range III Z-140 row on the 5 in. tube.
            DrillPipeConnectionSelectionPicker.Add("Delta 527");
            // Matches a single 5 1/2 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("Delta 544");
            DrillPipeConnectionSelectionPicker.Add("DS38");
            // The escaped inch mark is part of the stored text. The row's ConnectionName must
            // contain the identical quote character for this entry to match it.
            DrillPipeConnectionSelectionPicker.Add("DS38 12\"");
            // Its row differs from the "DS38 12\"" row only in AdjustedWT (19.52 against 19.33).
            // Both show 0.30 displacement, so these two entries pick nearly identical cards.
            DrillPipeConnectionSelectionPicker.Add("DS38 18\"");
            // Also in the heavy-weight list. Here it matches one 4 1/2 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("GPDS40");
            // Matches one 5 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("GPDS50");
            // Matches only the row named exactly "GPDS55". The "uGPDS55" row has its own entry,
            // because equality does not ignore the prefix.
            DrillPipeConnectionSelectionPicker.Add("GPDS55");
            // Two Range III V-150 rows match, on the 27.70 and 34.02 tubes of the 6 5/8 in. size.
            DrillPipeConnectionSelectionPicker.Add("GPDS65");
            // Matches one 2 7/8 in. row, whose TJOD "3 31/32\"" is one of the finer fractions that
            // ConvertFractions has to parse.
            DrillPipeConnectionSelectionPicker.Add("HT26");
            // The name includes a hyphen, digits and a space. The row text has to repeat all of
            // them exactly for the match to succeed.
            DrillPipeConnectionSelectionPicker.Add("HT34-256 MPAC");
            // Matches one 3 1/2 in. drill pipe row here. The heavy-weight table has two HT38 rows,
            // which the same text also reaches.
            DrillPipeConnectionSelectionPicker.Add("HT38");
            // One 4 in. drill pipe row uses HT40. The heavy-weight table has two HT40 Integral
            // rows with the same spelling.
            DrillPipeConnectionSelectionPicker.Add("HT40");
            // One 5 1/2 in. drill pipe row here. The heavy-weight table has four HT55 rows, all
            // reached by this text when FilterData runs over every list.
            DrillPipeConnectionSelectionPicker.Add("HT55");
            // The 2 3/8 in. drill pipe row and the 2 1/2 in. drill collar row both use MW20.
            DrillPipeConnectionSelectionPicker.Add("MW20");
            // One 2 7/8 in. drill pipe row matches. The drill collar table has two 4 1/8 in. NC31
            // rows with the same text.
            DrillPipeConnectionSelectionPicker.Add("NC31");
            // Six drill pipe rows use NC38, on the 13.3 and 15.5 tubes. With OD on "All", this
            // entry shows all six.
            DrillPipeConnectionSelectionPicker.Add("NC38");
            // Two 4 1/2 in. rows (Range II and Range III) match here, plus the 6 1/2 in. collar in
            // the drill collar table.
            DrillPipeConnectionSelectionPicker.Add("NC46");
            // Three drill pipe rows match NC50 exactly. "NC50 VAM CDS" is a different string and
            // has its own entry below.
            DrillPipeConnectionSelectionPicker.Add("NC50");
            // Matches the single 5 in. S-135 row whose ConnectionName has this full text.
            DrillPipeConnectionSelectionPicker.Add("NC50 VAM CDS");
            // Matches one 3 1/2 in. S-135 row, whose MaxMUT follows the 70 % pattern of the TT
            // rows.
            DrillPipeConnectionSelectionPicker.Add("TT380");
            // Also in the heavy-weight list. Here it matches one 4 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("TT390");
            // The heavy-weight list spells this connection "TT-485", so the two lists cannot trade
            // entries without the row text changing as well.
            DrillPipeConnectionSelectionPicker.Add("TT485");
            // Matches one 5 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("TT525");
            // Two 5 1/2 in. rows, TSS-105 and S-135, match this entry with the same tool-joint
            // values.
            DrillPipeConnectionSelectionPicker.Add("TT550");
            // Three 5 7/8 in. rows use TT585, on the 23.4 and 26.3 tubes.
            DrillPipeConnectionSelectionPicker.Add("TT585");
            // Kept apart from "TT485" by the hyphen and the M. Its one row sits on the 20.00 tube
            // of the 4 1/2 in. size.
            DrillPipeConnectionSelectionPicker.Add("TT-M485");
            // String equality is case-sensitive, so the lower-case "u" has to match the row
            // exactly. An upper-case spelling would match nothing.
            DrillPipeConnectionSelectionPicker.Add("uGPDS55");
            // Matches one 4 1/2 in. S-135 row, whose MaxMUT follows the 70 % pattern.
            DrillPipeConnectionSelectionPicker.Add("uXT40");
            // Matches one VM-150 4 in. row.
            DrillPipeConnectionSelectionPicker.Add("VX40");
            // Matches one VM-165 5 7/8 in. row.
            DrillPipeConnectionSelectionPicker.Add("VX57");
            // Matches one VM-165 6 5/8 in. row.
            DrillPipeConnectionSelectionPicker.Add("VX69");
            // Matches one 2 7/8 in. row, whose torques are a quarter and seven eighths of TJYield.
            DrillPipeConnectionSelectionPicker.Add("WT26");
            // Matches one 2 7/8 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("XT27");
            // One 4 in. drill pipe row and one heavy-weight Tri-Spiral row use XT38.
            DrillPipeConnectionSelectionPicker.Add("XT38");
            // Four drill pipe rows use XT39 (CYX-105, TSS-105, XD-105 and S-135). The heavy-weight
            // and drill collar tables have XT39 rows too.
            DrillPipeConnectionSelectionPicker.Add("XT39");
            // Three 5 in. rows match: two S-135 and one Z-140.
            DrillPipeConnectionSelectionPicker.Add("XT50");
            // Two 5 1/2 in. rows match, TSS-105 on the 21.9 tube and HS3-125 on the 24.7 tube.
            DrillPipeConnectionSelectionPicker.Add("XT54");
            // Four 5 7/8 in. rows use XT57, on the 23.4 and 26.3 tubes.
            DrillPipeConnectionSelectionPicker.Add("XT57");
            // Matches one 3 1/2 in. S-135 row.
            DrillPipeConnectionSelectionPicker.Add("XT-M34");
            // One 4 in. drill pipe row and one 4 3/4 in. drill collar row use this name.
            DrillPipeConnectionSelectionPicker.Add("XT-M38");
            // The heavy-weight table writes this connection "XTM39" without the hyphen, so this
            // entry reaches only the drill pipe row.
            DrillPipeConnectionSelectionPicker.Add("XT-M39");
            // Two 4 1/2 in. rows match, on the 16.60 and 20.00 tubes, with the same TJYield of
            // 43700.
            DrillPipeConnectionSelectionPicker.Add("XT-M40");
            // Matches one 4 1/2 in. row on the 20.00 tube.
            DrillPipeConnectionSelectionPicker.Add("XT-M46");           
            // Three 5 7/8 in. rows use XT-M57, on the 26.3 and 28.7 tubes, all with TJYield 85800.
            DrillPipeConnectionSelectionPicker.Add("XT-M57");          

            // These entries use the same text as PipeOD in the drill pipe rows, e.g. "5 7/8\"" for
            // the 5.875 in. tube. They run from smallest to largest after "All".
            DrillPipeODSelectionPickerImp = new List<string>();
            // FilterData reads this "All" entry the same way as the connection one, so it means no
            // OD filter only while its text stays "All".
            DrillPipeODSelectionPickerImp.Add("All");
            // Only the MW20 row carries this PipeOD. The "2 3/8\" HT-SL-H90" connection sits on a
            // 2 7/8 in. tube, so selecting this OD does not reach that row.
            DrillPipeODSelectionPickerImp.Add("2 3/8\"");
            // Nine drill pipe rows carry this PipeOD, all on the 2.151 bore, so choosing it alone
            // leaves a long list that differs only in tool joints.
            DrillPipeODSelectionPickerImp.Add("2 7/8\"");
            // Also the smallest heavy-weight OD. A 3 1/2 in. row shows 88.9 mm in metric mode (3.5
            // x 25.4).
            DrillPipeODSelectionPickerImp.Add("3 1/2\"");
            // Written without a fraction, so in metric mode ConvertFractions takes its no-slash
            // branch for the row value: 4 x 25.4 = 101.6 mm. The picker entry itself has no
            // converter and stays "4\"" in both unit modes.
            DrillPipeODSelectionPickerImp.Add("4\"");
            // Rows on both the 16.60 and 20.00 tubes carry this PipeOD, so OD alone does not
            // separate them; PipeID (3.826 or 3.640) does.
            DrillPipeODSelectionPickerImp.Add("4 1/2\"");
            // Also a heavy-weight OD. In metric mode a 5 in. row shows 127 mm (5 x 25.4).
            DrillPipeODSelectionPickerImp.Add("5\"");
            // In metric mode these rows show 139.7 mm (5.5 x 25.4), while this entry still reads
            // in inches.
            DrillPipeODSelectionPickerImp.Add("5 1/2\"");
            // Rows with this OD hold four different bores (5.235, 5.153, 5.045 and 4.875), so one
            // entry covers several tube weights.
            DrillPipeODSelectionPickerImp.Add("5 7/8\"");
            // The largest drill pipe OD. Its rows hold bores 5.965, 5.901 and 5.581.
            DrillPipeODSelectionPickerImp.Add("6 5/8\"");

            // This list follows the ConnectionName text of the heavy-weight rows. Some names are
            // spelled differently from the drill pipe list ("XTM39" against "XT-M39", "TT-485"
            // against "TT485"), so the two lists cannot be shared without changing row text as
            // well.
            HWDPConnectionSelectionPicker = new List<string>();
            // Same role as the "All" at the front of the drill pipe list. OnClickedHWDP selects
            // index 0, so this entry is what the heavy-weight tab opens on.
            HWDPConnectionSelectionPicker.Add("All");
            // Seven heavy-weight rows use NC38, all on the 3 1/2 in. tube with a 2 1/4 in. bore.
            HWDPConnectionSelectionPicker.Add("NC38");
            // Two heavy-weight rows use HT38, a Tri-Spiral and a Spiral.
            HWDPConnectionSelectionPicker.Add("HT38");
            // Matches one 4 in. Tri-Spiral row.
            HWDPConnectionSelectionPicker.Add("XT38");
            // Matches one 4 in. Conventional row, whose MaxMUT follows the 70 % pattern.
            HWDPConnectionSelectionPicker.Add("TT390");
            // Five heavy-weight rows use XT39, all on the 4 in. tube with a 2 9/16 in. bore.
            HWDPConnectionSelectionPicker.Add("XT39");
            // Three heavy-weight rows use XTM39, across the XD-90, Standard and Integral types.
            HWDPConnectionSelectionPicker.Add("XTM39");
            // Two Integral rows use HT40, Conventional and Tri-Spiral, with the same ratings.
            HWDPConnectionSelectionPicker.Add("HT40");
            // Not in the drill pipe list, but present in the drill collar list. Here it matches
            // one 4 in. Spiral Integral row.
            HWDPConnectionSelectionPicker.Add("WT38");
            // Matches one 4 1/2 in. Conventional row.
            HWDPConnectionSelectionPicker.Add("GPDS40");
            // Matches one 4 1/2 in. Conventional row.
            HWDPConnectionSelectionPicker.Add("Delta 425");
            // Two 4 1/2 in. Integral rows use XTM40, with bores 2 3/4 and 2 11/16 in.
            HWDPConnectionSelectionPicker.Add("XTM40");
            // Hyphenated here, unlike "TT485" in the drill pipe list. It matches one 4 1/2 in.
            // Tri-Spiral row.
            HWDPConnectionSelectionPicker.Add("TT-485");
            // Two 5 in. rows use XT50, Tri-Spiral and Conventional.
            HWDPConnectionSelectionPicker.Add("XT50");
            // Five 5 in. rows use NC50, across all three Design values.
            HWDPConnectionSelectionPicker.Add("NC50");
            // Matches one 5 1/2 in. Conventional Integral row.
            HWDPConnectionSelectionPicker.Add("XT54");
            // Matches one 5 1/2 in. Conventional row.
            HWDPConnectionSelectionPicker.Add("TT550");
            // Four 5 1/2 in. rows use HT55, with TJODs of 7, 7 1/8 and 7 1/4 in.
            HWDPConnectionSelectionPicker.Add("HT55");
            // Three rows use XT57: one 5 1/2 in. row and two 5 7/8 in. rows.
            HWDPConnectionSelectionPicker.Add("XT57");
            // Matches one 5 1/2 in. row. Equality keeps it apart from the DSTJ entry below.
            HWDPConnectionSelectionPicker.Add("5 1/2\" FH");
            // Matches one 5 1/2 in. Integral row with a 3 1/2 in. bore.
            HWDPConnectionSelectionPicker.Add("5 1/2\" FH DSTJ");
            // Hyphenated, like "TT-485". It matches one 5 7/8 in. Tri-Spiral row.
            HWDPConnectionSelectionPicker.Add("TT-585");
            // Two 6 5/8 in. Conventional rows use this name; they differ in TJID and rating.
            HWDPConnectionSelectionPicker.Add("6 5/8\" FH");

            // These entries match PipeOD in the heavy-weight rows, which is the tube size and not
            // the larger tool-joint size in TJOD. For example, a "3 1/2\"" row carries a "4 3/4\""
            // TJOD.
            HWDPODSelectionPickerImp = new List<string>();
            // "All" at index 0 again, which OnClickedHWDP selects when the tab opens.
            HWDPODSelectionPickerImp.Add("All");
            // Nine heavy-weight rows carry this PipeOD: seven NC38 and two HT38.
            HWDPODSelectionPickerImp.Add("3 1/2\"");
            // Thirteen heavy-weight rows carry this PipeOD, all with the 2 9/16 in. bore.
            HWDPODSelectionPickerImp.Add("4\"");
            // Five heavy-weight rows carry this PipeOD, with bores 2 3/4 and 2 11/16 in.
            HWDPODSelectionPickerImp.Add("4 1/2\"");
            // Seven heavy-weight rows carry this PipeOD, all with a 3 in. bore: two XT50 and five
            // NC50.
            HWDPODSelectionPickerImp.Add("5\"");
            // Nine heavy-weight rows carry this PipeOD, with bores of 3 1/4, 3 1/2 and 4 in.
            HWDPODSelectionPickerImp.Add("5 1/2\"");
            // Three heavy-weight rows carry this PipeOD, all with a 4 in. bore.
            HWDPODSelectionPickerImp.Add("5 7/8\"");
            // Two heavy-weight rows carry this PipeOD, both "6 5/8\" FH". In metric mode their 8
            // 1/2 in. TJOD shows 215.9 mm.
            HWDPODSelectionPickerImp.Add("6 5/8\"");

            // The drill collar connections appear in the order the drill collar rows first use
            // them, from "MW20" on the 2 1/2 in. collar up to "7 5/8\" REG" on the 9 1/2 in.
            // collar.
            DCConnectionSelectionPicker = new List<string>();
            // "All" at index 0, selected by OnClickedDrillCollar.
            DCConnectionSelectionPicker.Add("All");
            // Matches the single 2 1/2 in. Slick collar.
            DCConnectionSelectionPicker.Add("MW20");
            // Three 3 1/8 in. collars use this name, two Slick and one Spiral.
            DCConnectionSelectionPicker.Add("2 7/8\" HTPAC");
            // Matches one 3 1/8 in. Slick collar.
            DCConnectionSelectionPicker.Add("2 3/8\" HT-SL-H90");
            // Kept apart from "2 7/8\" HTPAC" by the whole-string comparison. It matches one 3 1/8
            // in. Slick collar.
            DCConnectionSelectionPicker.Add("2 7/8\" PAC");
            // Only the drill collar list has NC26. It matches the 3 1/2 in. Spiral collar.
            DCConnectionSelectionPicker.Add("NC26");
            // Matches the 3 1/2 in. Slick collar, whose MinMUT and MaxMUT (7400 and 7800) sit
            // close together.
            DCConnectionSelectionPicker.Add("CTM26");
            // Matches the 3 7/8 in. Slick collar.
            DCConnectionSelectionPicker.Add("2 7/8\" AOH");
            // Two 4 1/8 in. collars use NC31, Spiral and Slick, with identical values.
            DCConnectionSelectionPicker.Add("NC31");
            // Matches the 4 3/4 in. Spiral collar with the 2 9/16 in. bore.
            DCConnectionSelectionPicker.Add("WT38");
            // Five collars use NC38, at 4 3/4 and 4 7/8 in.
            DCConnectionSelectionPicker.Add("NC38");
            // The name starts with an inch size, but it matches a 4 3/4 in. collar. Connection
            // text is never converted, so it reads the same in both unit modes.
            DCConnectionSelectionPicker.Add("3 1/2\" PH6");
            // Matches one 4 3/4 in. Spiral collar.
            DCConnectionSelectionPicker.Add("XT-M38");
            // Matches one 4 7/8 in. Spiral collar.
            DCConnectionSelectionPicker.Add("XT39");
            // Matches the 6 1/2 in. collar with TJYield 38560.
            DCConnectionSelectionPicker.Add("NC46");
            // Two collars use NC50, at 6 1/2 and 6 3/4 in., with the same rating.
            DCConnectionSelectionPicker.Add("NC50");
            // Two collars use this name, at 8 in. and 8 1/4 in.
            DCConnectionSelectionPicker.Add("6 5/8\" REG");
            // Matches the single 9 1/2 in. collar.
            DCConnectionSelectionPicker.Add("7 5/8\" REG");


            // These entries are compared as exact text against PipeOD in the drill collar rows, so
            // a space inside the quotes counts. " 8 1/4\"" with its leading space is the same
            // string the 8 1/4 in. row uses.
            DCODSelectionPickerImp = new List<string>();
            // "All" at index 0, the entry the drill collar tab opens on.
            DCODSelectionPickerImp.Add("All");
            // One collar has this PipeOD. In metric mode it shows 63.5 mm (2.5 x 25.4).
            DCODSelectionPickerImp.Add("2 1/2\"");
            // Five collars carry this PipeOD, with bores 1 1/2 and 1 1/4 in.
            DCODSelectionPickerImp.Add("3 1/8\"");
            // Two collars carry this PipeOD, both with a 1 1/2 in. bore.
            DCODSelectionPickerImp.Add("3 1/2\"");
            // One Slick collar carries this PipeOD.
            DCODSelectionPickerImp.Add("3 7/8\"");
            // Two NC31 collars carry this PipeOD, Spiral and Slick.
            DCODSelectionPickerImp.Add("4 1/8\"");
            // Six collars carry this PipeOD, with bores 2 9/16, 2 3/8 and 2 1/4 in.
            DCODSelectionPickerImp.Add("4 3/4\"");
            // Three collars carry this PipeOD, all with a 2 1/4 in. bore.
            DCODSelectionPickerImp.Add("4 7/8\"");
            // Two collars carry this PipeOD, NC46 and NC50, both with a 2 13/16 in. bore.
            DCODSelectionPickerImp.Add("6 1/2\"");
            // One collar carries this PipeOD, 171.45 mm in metric mode (6.75 x 25.4).
            DCODSelectionPickerImp.Add("6 3/4\"");
            // One collar carries this PipeOD, 203.2 mm in metric mode.
            DCODSelectionPickerImp.Add("8\"");
            // The Trim in ConvertFractions drops this space from the row's displayed metric size
            // (8.25 x 25.4 = 209.55 mm). The picker entry itself is shown and compared untrimmed.
            DCODSelectionPickerImp.Add(" 8 1/4\"");
            // The largest collar. It shows 241.3 mm in metric mode (9.5 x 25.4).
            DCODSelectionPickerImp.Add("9 1/2\"");


            // The pickers start out on the drill pipe lists. ItemsSource has to be assigned before
            // SelectedIndex. A Picker keeps SelectedIndex within -1 to Count-1, so selecting 0 on
            // an empty picker would leave it at -1 with nothing chosen.
            ConnectionFilterPicker.ItemsSource = DrillPipeConnectionSelectionPicker;
            // The OD picker gets its drill pipe list on the same terms as the connection picker.
            // Both sources are set before either SelectedIndex, so no selection is made on an
            // empty picker.
            ODFilterPicker.ItemsSource = DrillPipeODSelectionPickerImp;

            // Index 0 is "All" in every list built above, so both pickers open on that entry.
            // Moving "All" away from the front changes what the page opens on, because the
            // selection is made by position, not by text.
            ConnectionFilterPicker.SelectedIndex = 0;
            // The connection picker is set first, so while it changes the OD picker may still be
            // at -1. Any FilterData run from a selection handler then returns early, and only this
            // second assignment can reach the "All"/"All" branch, which assigns the still-empty
            // collections.
            ODFilterPicker.SelectedIndex = 0;

            // Drill pipe rows are shown in the order they are added, with no sorting or
            // de-duplication. WallThickness is (OD - PipeID) / 2: (2.375 - 1.815) / 2 = 0.280.
            // FluidDisplacement comes out near AdjustedWT / 65.4: 6.81 / 65.4 = 0.104, shown as
            // 0.10. MinMUT is half of TJYield: 5400 / 2 = 2700.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {

                PipeOD = "2 3/8\"",
                PipeID = "1.815",
                Range = "II",
                Grade = "G-105",
                WallThickness = "0.280",
                NominalWT = "6.65",
                AdjustedWT = "6.81",
                TJID = "1 3/8\"",
                TJOD = "2 1/2\"",
                TJYield = "5400",
                MinMUT = "2700",
                MaxMUT = "3000",
                ApproxLength = "31.70",
                ConnectionName = "MW20",
                FluidCapacity  = "0.13",
                FluidDisplacement="0.10", 
            }
            );
            // This row has the same 2 7/8 in. tube as the rows after it: (2.875 - 2.151) / 2 =
            // 0.362. Only grade and tool-joint fields change from row to row. Displacement 11.72 /
            // 65.4 = 0.179 is shown as 0.18.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {

                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "V-150",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "11.72",
                TJID = "1 1/2\"",
                TJOD = "3 1/2\"",
                TJYield = "16905",
                MinMUT = "9700",
                MaxMUT = "10100",
                ApproxLength = "32.00",
                ConnectionName = "CTM26",
                FluidCapacity  = "0.17",
                FluidDisplacement="0.18",
            }
            );
            // This G-105 row and the S-135 row after it have identical tool-joint size, yield and
            // torque, so grade does not change those columns here. The torques follow TJYield:
            // 8500 / 2 = 4250, shown as 4300, and 0.6 x 8500 = 5100.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "G-105",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "10.98",
                TJID = "1 1/2\"",
                TJOD = "3 1/8\"",
                TJYield = "8500",
                MinMUT = "4300",
                MaxMUT = "5100",
                ApproxLength = "31.50",
                ConnectionName = "2 7/8\" HTPAC",
                FluidCapacity = "0.17",
                FluidDisplacement = "0.17",
            }
            );

            // The tool joint is the same as in the G-105 row above; only Grade and AdjustedWT
            // change (11.08 against 10.98). Both still show 0.17 displacement: 11.08 / 65.4 =
            // 0.169 and 10.98 / 65.4 = 0.168.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "11.08",
                TJID = "1 1/2\"",
                TJOD = "3 1/8\"",
                TJYield = "8500",
                MinMUT = "4300",
                MaxMUT = "5100",
                ApproxLength = "31.50",
                ConnectionName = "2 7/8\" HTPAC",
                FluidCapacity = "0.17",
                FluidDisplacement = "0.17",
            }
            );

            // TJID "2 5/32\"" reads in ConvertFractions as 2 + 5/32 = 2.15625 in, or 54.77 mm in
            // metric mode. The torques are near half and 60 % of 8700: 4350, carried as 4300, and
            // 5220, carried as 5200.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "11.29",
                TJID = "2 5/32\"",
                TJOD = "3 7/8\"",
                TJYield = "8700",
                MinMUT = "4300",
                MaxMUT = "5200",
                ApproxLength = "31.30",
                ConnectionName = "2 7/8\" AOH",
                FluidCapacity = "0.18",
                FluidDisplacement = "0.17",
            }
            );

            // TJID "1.975\"" is decimal, so ConvertFractions takes the no-slash branch. The
            // connection name starts with "2 3/8\"" but PipeOD is "2 7/8\"", so only the 2 7/8 in.
            // OD filter finds this row. Torques: 7600 / 2 = 3800 and 0.6 x 7600 = 4560, shown as
            // 4600.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "10.68",
                TJID = "1.975\"",
                TJOD = "3 1/8\"",
                TJYield = "7600",
                MinMUT = "3800",
                MaxMUT = "4600",
                ApproxLength = "31.60",
                ConnectionName = "2 3/8\" HT-SL-H90",
                FluidCapacity = "0.18",
                FluidDisplacement = "0.16",
            }
            );

            // The NC31 torques are about half and 60 % of TJYield: 13200 / 2 = 6600, and 0.6 x
            // 13200 = 7920, shown as 7900.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "11.89",
                TJID = "2\"",
                TJOD = "4 1/8\"",
                TJYield = "13200",
                MinMUT = "6600",
                MaxMUT = "7900",
                ApproxLength = "31.50",
                ConnectionName = "NC31",
                FluidCapacity = "0.18",
                FluidDisplacement = "0.18",
            }
            );

            // TJOD "3 31/32\"" splits at the space and the slash into 3, 31 and 32, giving 3.96875
            // in, or 100.81 mm in metric mode. MinMUT is 13100 / 2 = 6550, carried as 6600.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "11.67",
                TJID = "1 1/2\"",
                TJOD = "3 31/32\"",
                TJYield = "13100",
                MinMUT = "6600",
                MaxMUT = "7800",
                ApproxLength = "31.50",
                ConnectionName = "HT26",
                FluidCapacity = "0.17",
                FluidDisplacement = "0.18",
            }
            );

            // TJID "1 27/32\"" gives 1.84375 in, or 46.83 mm in metric mode. MaxMUT is 0.6 x 11900
            // = 7140, shown as 7100.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "11.24",
                TJID = "1 27/32\"",
                TJOD = "3 3/8\"",
                TJYield = "11900",
                MinMUT = "5900",
                MaxMUT = "7100",
                ApproxLength = "32.10",
                ConnectionName = "XT27",
                FluidCapacity = "0.17",
                FluidDisplacement = "0.17",
            }
            );

            // These torques follow neither the half nor the 60 % pattern. MinMUT is a quarter of
            // TJYield (11200 / 4 = 2800) and MaxMUT seven eighths (0.875 x 11200 = 9800), so this
            // row has a much wider band than its neighbours.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "2 7/8\"",
                PipeID = "2.151",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "10.4",
                AdjustedWT = "10.50",
                TJID = "1 3/4\"",
                TJOD = "3 3/8\"",
                TJYield = "11200",
                MinMUT = "2800",
                MaxMUT = "9800",
                ApproxLength = "31.00",
                ConnectionName = "WT26",
                FluidCapacity = "0.17",
                FluidDisplacement = "0.16",
            }
            );

            // The 3 1/2 in. tube gives (3.5 - 2.764) / 2 = 0.368. HT38 torques are 29400 / 2 =
            // 14700 and 0.6 x 29400 = 17640, shown as 17600, so MaxMUT is rounded to the hundred.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.764",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.368",
                NominalWT = "13.3",
                AdjustedWT = "15.54",
                TJID = "2 9/16\"",
                TJOD = "4 7/8\"",
                TJYield = "29400",
                MinMUT = "14700",
                MaxMUT = "17600",
                ApproxLength = "31.80",
                ConnectionName = "HT38",
                FluidCapacity = "0.30",
                FluidDisplacement = "0.24",
            }
            );

            // The first NC38 row: 20100 / 2 = 10050, carried as 10000, and 0.6 x 20100 = 12060,
            // shown as 12100. The same yield and torques return on the 15.5 rows with 4 7/8 in.
            // and 5 in. tool joints.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.764",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.368",
                NominalWT = "13.3",
                AdjustedWT = "15.30",
                TJID = "2 9/16\"",
                TJOD = "4 7/8\"",
                TJYield = "20100",
                MinMUT = "10000",
                MaxMUT = "12100",
                ApproxLength = "31.60",
                ConnectionName = "NC38",
                FluidCapacity = "0.30",
                FluidDisplacement = "0.23",
            }
            );


            // XT-M34 torques follow the same pattern: 15900 / 2 = 7950, shown as 8000, and 0.6 x
            // 15900 = 9540, shown as 9500.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.764",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.368",
                NominalWT = "13.3",
                AdjustedWT = "14.36",
                TJID = "2 9/16\"",
                TJOD = "4 1/4\"",
                TJYield = "15900",
                MinMUT = "8000",
                MaxMUT = "9500",
                ApproxLength = "31.80",
                ConnectionName = "XT-M34",
                FluidCapacity = "0.30",
                FluidDisplacement = "0.22",
            }
            );


            // Same tube and tool-joint size as the XT-M34 row above, with a higher TJYield: 18100
            // / 2 = 9050, carried as 9100, and 0.6 x 18100 = 10860, shown as 10900.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.764",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.368",
                NominalWT = "13.3",
                AdjustedWT = "14.38",
                TJID = "2 9/16\"",
                TJOD = "4 1/4\"",
                TJYield = "18100",
                MinMUT = "9100",
                MaxMUT = "10900",
                ApproxLength = "31.80",
                ConnectionName = "HT34-256 MPAC",
                FluidCapacity = "0.30",
                FluidDisplacement = "0.22",
            }
            );

            // This row and the next differ only in Grade (G-105 and S-135). Both rows stay, and
            // anything that merged rows by connection and OD would fold them into one. The thicker
            // tube gives (3.5 - 2.602) / 2 = 0.449.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.602",
                Range = "II",
                Grade = "G-105",
                WallThickness = "0.449",
                NominalWT = "15.5",
                AdjustedWT = "17.28",
                TJID = "2 9/16\"",
                TJOD = "4 3/4\"",
                TJYield = "19200",
                MinMUT = "9600",
                MaxMUT = "11500",
                ApproxLength = "31.50",
                ConnectionName = "NC38",
                FluidCapacity = "0.26",
                FluidDisplacement = "0.26",
            }
            );

            // Displacement is 17.28 / 65.4 = 0.264, shown as 0.26, the same as the G-105 twin.
            // PipeID 2.602 becomes 66.09 mm in metric mode (2.602 x 25.4 = 66.0908).
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.602",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.449",
                NominalWT = "15.5",
                AdjustedWT = "17.28",
                TJID = "2 9/16\"",
                TJOD = "4 3/4\"",
                TJYield = "19200",
                MinMUT = "9600",
                MaxMUT = "11500",
                ApproxLength = "31.50",
                ConnectionName = "NC38",
                FluidCapacity = "0.26",
                FluidDisplacement = "0.26",
            }
            );
            // The 4 7/8 in. tool joint carries the same rating as the 13.3 NC38 row (20100, 10000,
            // 12100). Displacement is 17.50 / 65.4 = 0.268, shown as 0.27.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.602",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.449",
                NominalWT = "15.5",
                AdjustedWT = "17.50",
                TJID = "2 9/16\"",
                TJOD = "4 7/8\"",
                TJYield = "20100",
                MinMUT = "10000",
                MaxMUT = "12100",
                ApproxLength = "31.60",
                ConnectionName = "NC38",
                FluidCapacity = "0.26",
                FluidDisplacement = "0.27",
            }
            );

            // Torques are exactly half and 60 % of 22000: 11000 and 13200. TJID "2 7/16\"" gives
            // 2.4375 in, or 61.91 mm in metric mode.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.602",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.449",
                NominalWT = "15.5",
                AdjustedWT = "17.67",
                TJID = "2 7/16\"",
                TJOD = "4 7/8\"",
                TJYield = "22000",
                MinMUT = "11000",
                MaxMUT = "13200",
                ApproxLength = "31.60",
                ConnectionName = "NC38",
                FluidCapacity = "0.26",
                FluidDisplacement = "0.27",
            }
            );

            // The 5 in. TJOD (127 mm in metric mode) carries the same 20100 rating as the 4 7/8
            // in. joint above. Displacement is 18.16 / 65.4 = 0.278, shown as 0.28.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.602",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.449",
                NominalWT = "15.5",
                AdjustedWT = "18.16",
                TJID = "2 9/16\"",
                TJOD = "5\"",
                TJYield = "20100",
                MinMUT = "10000",
                MaxMUT = "12100",
                ApproxLength = "32.00",
                ConnectionName = "NC38",
                FluidCapacity = "0.26",
                FluidDisplacement = "0.28",
            }
            );
            // TT380 uses the 70 % rule: 0.7 x 43100 = 30170, shown as 30200, and 43100 / 2 =
            // 21550, carried as 21600. TJOD "4 13/16\"" gives 4.8125 in, or 122.24 mm.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "3 1/2\"",
                PipeID = "2.602",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.449",
                NominalWT = "15.5",
                AdjustedWT = "17.66",
                TJID = "2 1/2\"",
                TJOD = "4 13/16\"",
                TJYield = "43100",
                MinMUT = "21600",
                MaxMUT = "30200",
                ApproxLength = "31.80",
                ConnectionName = "TT380",
                FluidCapacity = "0.26",
                FluidDisplacement = "0.27",
            }
            );
            // Three 4 in. XT39 rows (CYX-105, TSS-105 and the S-135 row further down) have
            // identical numbers and differ only in Grade. The wall is (4 - 3.340) / 2 = 0.330, and
            // the displacement is 16.34 / 65.4 = 0.2498, shown as 0.25.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "CYX-105",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.34",
                TJID = "2 11/16\"",
                TJOD = "4 7/8\"",
                TJYield = "35300",
                MinMUT = "17700",
                MaxMUT = "21200",
                ApproxLength = "31.90",
                ConnectionName = "XT39",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // In metric mode this card shows PipeOD 101.6 mm and PipeID 84.84 mm (3.340 x 25.4 =
            // 84.836). It shows the same values for the CYX-105 and S-135 XT39 rows.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "TSS-105",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.34",
                TJID = "2 11/16\"",
                TJOD = "4 7/8\"",
                TJYield = "35300",
                MinMUT = "17700",
                MaxMUT = "21200",
                ApproxLength = "31.90",
                ConnectionName = "XT39",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // A lower-rated XT39 joint than the CYX-105 and TSS-105 rows: 30900 / 2 = 15450,
            // carried as 15400, and 0.6 x 30900 = 18540, shown as 18500.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "XD-105",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.48",
                TJID = "2 11/16\"",
                TJOD = "4 7/8\"",
                TJYield = "30900",
                MinMUT = "15400",
                MaxMUT = "18500",
                ApproxLength = "32.00",
                ConnectionName = "XT39",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // "DS38", "DS38 12\"" and "DS38 18\"" are three separate ConnectionName strings, each
            // with its own picker entry. Choosing "DS38" matches only this row, not the other two.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.76",
                TJID = "2 7/16\"",
                TJOD = "4 7/8\"",
                TJYield = "32100",
                MinMUT = "14500",
                MaxMUT = "19300",
                ApproxLength = "31.50",
                ConnectionName = "DS38",
                FluidCapacity = "0.42",
                FluidDisplacement = "0.26",
            }
            );

            // Tool-joint values match the plain DS38 row. AdjustedWT rises to 19.33, so
            // displacement is 19.33 / 65.4 = 0.296, shown as 0.30.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "19.33",
                TJID = "2 7/16\"",
                TJOD = "4 7/8\"",
                TJYield = "32100",
                MinMUT = "14500",
                MaxMUT = "19300",
                ApproxLength = "32.00",
                ConnectionName = "DS38 12\"",
                FluidCapacity = "0.42",
                FluidDisplacement = "0.30",
            }
            );

            // Displacement is 19.52 / 65.4 = 0.298, shown as 0.30. The inch mark in ConnectionName
            // passes through unconverted, because ConverterFor gives that path no converter.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "19.52",
                TJID = "2 7/16\"",
                TJOD = "4 7/8\"",
                TJYield = "32100",
                MinMUT = "14500",
                MaxMUT = "19300",
                ApproxLength = "32.00",
                ConnectionName = "DS38 18\"",
                FluidCapacity = "0.42",
                FluidDisplacement = "0.30",
            }
            );

            // TJYield 24089 is not a round hundred: half is 12044.5, carried as 12000, and 0.6 x
            // 24089 = 14453, shown as 14500.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.22",
                TJID = "2 11/16\"",
                TJOD = "4 3/4\"",
                TJYield = "24089",
                MinMUT = "12000",
                MaxMUT = "14500",
                ApproxLength = "32.00",
                ConnectionName = "XT-M38",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // Half of 27600 is 13800, carried as 13900, and 0.6 x 27600 = 16560, shown as 16600.
            // TJOD "4 3/4\"" gives 120.65 mm in metric mode.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.22",
                TJID = "2 11/16\"",
                TJOD = "4 3/4\"",
                TJYield = "27600",
                MinMUT = "13900",
                MaxMUT = "16600",
                ApproxLength = "32.00",
                ConnectionName = "XT38",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );
            
            // The XT39 torques are 35300 / 2 = 17650, carried as 17700, and 0.6 x 35300 = 21180,
            // shown as 21200.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.34",
                TJID = "2 11/16\"",
                TJOD = "4 7/8\"",
                TJYield = "35300",
                MinMUT = "17700",
                MaxMUT = "21200",
                ApproxLength = "31.90",
                ConnectionName = "XT39",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );
            // Half of 31500 is 15750, carried as 15800. MaxMUT is exactly 0.6 x 31500 = 18900.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.19",
                TJID = "2 11/16\"",
                TJOD = "4 7/8\"",
                TJYield = "31500",
                MinMUT = "15800",
                MaxMUT = "18900",
                ApproxLength = "31.70",
                ConnectionName = "XT-M39",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // TT rows put MaxMUT at 70 % of TJYield instead of 60 %. Here 42400 / 2 = 21200 and
            // 0.7 x 42400 = 29680, shown as 29700.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.70",
                TJID = "2 11/16\"",
                TJOD = "4 7/8\"",
                TJYield = "42400",
                MinMUT = "21200",
                MaxMUT = "29700",
                ApproxLength = "32.30",
                ConnectionName = "TT390",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.26",
            }
            );

            // The HT40 rating 29400, 14700 and 17600 matches the HT38 row on the 3 1/2 in. tube,
            // even though this tool joint is 5 in. (127 mm in metric mode).
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.13",
                TJID = "2 11/16\"",
                TJOD = "5\"",
                TJYield = "29400",
                MinMUT = "14700",
                MaxMUT = "17600",
                ApproxLength = "31.70",
                ConnectionName = "HT40",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // The heavier 4 in. tube gives (4 - 3.240) / 2 = 0.380. The CTM39 torques (25400 and
            // 25900) do not follow the half and 60 % pattern. Nothing in this file derives torque
            // from TJYield; every value is entered as listed.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.240",
                Range = "II",
                Grade = "V-150",
                WallThickness = "0.380",
                NominalWT = "15.70",
                AdjustedWT = "18.60",
                TJID = "2 11/16\"",
                TJOD = "5\"",
                TJYield = "43100",
                MinMUT = "25400",
                MaxMUT = "25900",
                ApproxLength = "32.30",
                ConnectionName = "CTM39",
                FluidCapacity = "0.40",
                FluidDisplacement = "0.28",
            }
            );
            // VM-150 grade with the VX40 joint. MinMUT 27600 and MaxMUT 30500 are about 57 % and
            // 63 % of 48400, not half and 60 %. TJOD "5 1/4\"" gives 133.35 mm.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4\"",
                PipeID = "3.340",
                Range = "II",
                Grade = "VM-150",
                WallThickness = "0.330",
                NominalWT = "14.00",
                AdjustedWT = "16.64",
                TJID = "2 3/4\"",
                TJOD = "5 1/4\"",
                TJYield = "48400",
                MinMUT = "27600",
                MaxMUT = "30500",
                ApproxLength = "31.00",
                ConnectionName = "VX40",
                FluidCapacity = "0.43",
                FluidDisplacement = "0.25",
            }
            );

            // The wall is (4.5 - 3.826) / 2 = 0.337. Torques are exactly half and 60 % of 39000:
            // 19500 and 23400. Displacement is 20.46 / 65.4 = 0.313, shown as 0.31.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "20.46",
                TJID = "3\"",
                TJOD = "6 1/4\"",
                TJYield = "39000",
                MinMUT = "19500",
                MaxMUT = "23400",
                ApproxLength = "31.50",
                ConnectionName = "NC46",
                FluidCapacity = "0.56",
                FluidDisplacement = "0.31",
            }
            );

            // This is a Range III joint: ApproxLength is 42.00 against 31.50 for Range II. The
            // wall is still (4.5 - 3.826) / 2 = 0.337.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "III",
                Grade = "S-135",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "19.59",
                TJID = "2 3/4\"",
                TJOD = "6 1/4\"",
                TJYield = "44400",
                MinMUT = "22200",
                MaxMUT = "26600",
                ApproxLength = "42.00",
                ConnectionName = "NC46",
                FluidCapacity = "0.56",
                FluidDisplacement = "0.30",
            }
            );

            // Half of 35500 is 17750, carried as 17700. MaxMUT is exactly 0.6 x 35500 = 21300.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "19.64",
                TJID = "2 11/16\"",
                TJOD = "5 1/4\"",
                TJYield = "35500",
                MinMUT = "17700",
                MaxMUT = "21300",
                ApproxLength = "32.00",
                ConnectionName = "GPDS40",
                FluidCapacity = "0.55",
                FluidDisplacement = "0.30",
            }
            );

            // MinMUT 34800 and MaxMUT 35000 are both about 80 % of TJYield 43300 (0.804 and
            // 0.808), which gives a far narrower band than the half and 60 % rows.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "18.94",
                TJID = "3\"",
                TJOD = "5 1/4\"",
                TJYield = "43300",
                MinMUT = "34800",
                MaxMUT = "35000",
                ApproxLength = "31.50",
                ConnectionName = "Delta 425",
                FluidCapacity = "0.56",
                FluidDisplacement = "0.29",
            }
            );

            // uXT40 follows the 70 % rule: 0.7 x 47500 = 33250, shown as 33300, and 47500 / 2 =
            // 23750, carried as 23800.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "19.47",
                TJID = "2 13/16\"",
                TJOD = "5 1/4\"",
                TJYield = "47500",
                MinMUT = "23800",
                MaxMUT = "33300",
                ApproxLength = "32.00",
                ConnectionName = "uXT40",
                FluidCapacity = "0.56",
                FluidDisplacement = "0.30",
            }
            );

            // Half of 43700 is 21850, carried as 21800, and 0.6 x 43700 = 26220, shown as 26200.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "19.33",
                TJID = "2 11/16\"",
                TJOD = "5 1/4\"",
                TJYield = "43700",
                MinMUT = "21800",
                MaxMUT = "26200",
                ApproxLength = "31.70",
                ConnectionName = "XT-M40",
                FluidCapacity = "0.56",
                FluidDisplacement = "0.30",
            }
            );

            // This Range II CTM43 row and the Range III row after it share the same tube and tool
            // joint. The longer joint (44.60 against 32.10) gives the lower AdjustedWT, 17.81
            // against 18.69, because the tool-joint weight is spread over more length.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "Z-140",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "18.69",
                TJID = "3 1/4\"",
                TJOD = "5 1/4\"",
                TJYield = "32400",
                MinMUT = "16200",
                MaxMUT = "19400",
                ApproxLength = "32.10",
                ConnectionName = "CTM43",
                FluidCapacity = "0.57",
                FluidDisplacement = "0.29",
            }
            );

            // The joint sizes match the Range II CTM43 row, but TJYield is 36400 against 32400.
            // Half of 36400 is 18200, as carried.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "III",
                Grade = "Z-140",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "17.81",
                TJID = "3 1/4\"",
                TJOD = "5 1/4\"",
                TJYield = "36400",
                MinMUT = "18200",
                MaxMUT = "21900",
                ApproxLength = "44.60",
                ConnectionName = "CTM43",
                FluidCapacity = "0.57",
                FluidDisplacement = "0.27",
            }
            );

            // The TT485 torques follow the 70 % rule for MaxMUT: 75400 / 2 = 37700, and 0.7 x
            // 75400 = 52780, shown as 52800.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.826",
                Range = "II",
                Grade = "V-150",
                WallThickness = "0.337",
                NominalWT = "16.60",
                AdjustedWT = "20.07",
                TJID = "3 7/16\"",
                TJOD = "6\"",
                TJYield = "75400",
                MinMUT = "37700",
                MaxMUT = "52800",
                ApproxLength = "32.20",
                ConnectionName = "TT485",
                FluidCapacity = "0.57",
                FluidDisplacement = "0.31",
            }
            );

            // The 20.00 tube gives (4.5 - 3.640) / 2 = 0.430. The XT-M40 yield and torques (43700,
            // 21800, 26200) are the same as on the lighter XT-M40 row, because these columns
            // follow the tool joint.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.640",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.430",
                NominalWT = "20.00",
                AdjustedWT = "23.11",
                TJID = "2 11/16\"",
                TJOD = "5 1/4\"",
                TJYield = "43700",
                MinMUT = "21800",
                MaxMUT = "26200",
                ApproxLength = "32.00",
                ConnectionName = "XT-M40",
                FluidCapacity = "0.50",
                FluidDisplacement = "0.35",
            }
            );
            // Displacement is 25.09 / 65.4 = 0.3836, shown as 0.38. The XT-M46 torques are 75200 /
            // 2 = 37600 and 0.6 x 75200 = 45120, shown as 45100.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.640",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.430",
                NominalWT = "20.00",
                AdjustedWT = "25.09",
                TJID = "3\"",
                TJOD = "6 1/4\"",
                TJYield = "75200",
                MinMUT = "37600",
                MaxMUT = "45100",
                ApproxLength = "32.20",
                ConnectionName = "XT-M46",
                FluidCapacity = "0.51",
                FluidDisplacement = "0.38",
            }
            );


            // The TT-M joint uses 60 %, not the 70 % of the TT rows: 0.6 x 71900 = 43140, shown as
            // 43100, and 71900 / 2 = 35950, carried as 36000.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "4 1/2\"",
                PipeID = "3.640",
                Range = "II",
                Grade = "V-150",
                WallThickness = "0.430",
                NominalWT = "20.00",
                AdjustedWT = "23.17",
                TJID = "3 3/8\"",
                TJOD = "6\"",
                TJYield = "71900",
                MinMUT = "36000",
                MaxMUT = "43100",
                ApproxLength = "31.80",
                ConnectionName = "TT-M485",
                FluidCapacity = "0.52",
                FluidDisplacement = "0.35",
            }
            );

            // For the 5 in. tube, (5 - 4.276) / 2 = 0.362. NC50 gives 51200 / 2 = 25600 and 0.6 x
            // 51200 = 30720, shown as 30700. Displacement is 24.11 / 65.4 = 0.369, shown as 0.37.
            // The next row is the same apart from Grade.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "G-105",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "24.11",
                TJID = "3 1/4\"",
                TJOD = "6 5/8\"",
                TJYield = "51200",
                MinMUT = "25600",
                MaxMUT = "30700",
                ApproxLength = "31.50",
                ConnectionName = "NC50",
                FluidCapacity = "0.70",
                FluidDisplacement = "0.37",
            }
            );

            // In metric mode the card shows PipeOD 127 mm and PipeID 108.61 mm (4.276 x 25.4 =
            // 108.6104) for this row and for its G-105 twin.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {

                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "24.11",
                TJID = "3 1/4\"",
                TJOD = "6 5/8\"",
                TJYield = "51200",
                MinMUT = "25600",
                MaxMUT = "30700",
                ApproxLength = "31.50",
                ConnectionName = "NC50",
                FluidCapacity = "0.70",
                FluidDisplacement = "0.37",
            }
            );

            // Half of 71700 is 35850, carried as 35900, and 0.6 x 71700 = 43020, shown as 43000.
            // Displacement is 25.89 / 65.4 = 0.396, shown as 0.40.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "25.89",
                TJID = "3 1/4\"",
                TJOD = "6 5/8\"",
                TJYield = "71700",
                MinMUT = "35900",
                MaxMUT = "43000",
                ApproxLength = "31.50",
                ConnectionName = "GPDS50",
                FluidCapacity = "0.69",
                FluidDisplacement = "0.40",
            }
            );

            // Half of 76900 is 38450, carried as 38500, and 0.6 x 76900 = 46140, shown as 46100.
            // TJID "3 3/4\"" gives 95.25 mm in metric mode.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "23.65",
                TJID = "3 3/4\"",
                TJOD = "6 1/2\"",
                TJYield = "76900",
                MinMUT = "38500",
                MaxMUT = "46100",
                ApproxLength = "32.00",
                ConnectionName = "XT50",
                FluidCapacity = "0.71",
                FluidDisplacement = "0.46",
            }
            );

            // This second S-135 XT50 row differs from the one above in TJID (3 1/2 in. against 3
            // 3/4 in.) and rating. Its torques are exactly half and 60 % of 88000.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "24.52",
                TJID = "3 1/2\"",
                TJOD = "6 1/2\"",
                TJYield = "88000",
                MinMUT = "44000",
                MaxMUT = "52800",
                ApproxLength = "31.00",
                ConnectionName = "XT50",
                FluidCapacity = "0.70",
                FluidDisplacement = "0.37",
            }
            );


            // The tool joint and rating match the first S-135 XT50 row. Displacement is 23.91 /
            // 65.4 = 0.366, shown as 0.37.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "Z-140",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "23.91",
                TJID = "3 3/4\"",
                TJOD = "6 1/2\"",
                TJYield = "76900",
                MinMUT = "38500",
                MaxMUT = "46100",
                ApproxLength = "32.20",
                ConnectionName = "XT50",
                FluidCapacity = "0.71",
                FluidDisplacement = "0.37",
            }
            );

            // Range III NC50 with a 2 3/4 in. TJID (69.85 mm in metric mode). 63400 / 2 = 31700,
            // and 0.6 x 63400 = 38040, shown as 38000.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "III",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "22.39",
                TJID = "2 3/4\"",
                TJOD = "6 5/8\"",
                TJYield = "63400",
                MinMUT = "31700",
                MaxMUT = "38000",
                ApproxLength = "44.50",
                ConnectionName = "NC50",
                FluidCapacity = "0.71",
                FluidDisplacement = "0.34",
            }
            );

            // The torques do not follow half and 60 % of 80600, which would be 40300 and 48360.
            // Choosing "NC50" in the picker does not reach this row, since its full name differs.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "25.79",
                TJID = "3 1/4\"",
                TJOD = "6 5/8\"",
                TJYield = "80600",
                MinMUT = "38700",
                MaxMUT = "50300",
                ApproxLength = "31.50",
                ConnectionName = "NC50 VAM CDS",
                FluidCapacity = "0.70",
                FluidDisplacement = "0.39",
            }
            );

            // TT525 again uses 70 %: 0.7 x 82400 = 57680, shown as 57700. Half of 82400 is 41200,
            // and the row carries 41300.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "23.08",
                TJID = "3 7/8\"",
                TJOD = "6 1/2\"",
                TJYield = "82400",
                MinMUT = "41300",
                MaxMUT = "57700",
                ApproxLength = "31.80",
                ConnectionName = "TT525",
                FluidCapacity = "0.72",
                FluidDisplacement = "0.35",
            }
            );

            // Range III rows carry an ApproxLength in the 44 ft class (44.50 here). Range II rows
            // in this table sit between 31.0 and 32.5.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5\"",
                PipeID = "4.276",
                Range = "III",
                Grade = "Z-140",
                WallThickness = "0.362",
                NominalWT = "19.5",
                AdjustedWT = "22.24",
                TJID = "3 3/4\"",
                TJOD = "6 1/2\"",
                TJYield = "83035",
                MinMUT = "41500",
                MaxMUT = "49800",
                ApproxLength = "44.50",
                ConnectionName = "Delta 527",
                FluidCapacity = "0.72",
                FluidDisplacement = "0.34",
            }
            );

            // The 5 1/2 in. tube gives (5.5 - 4.778) / 2 = 0.361. TT550 gives 84600 / 2 = 42300,
            // carried as 42400, and 0.7 x 84600 = 59220, shown as 59200.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "TSS-105",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "25.3",
                TJID = "4 1/4\"",
                TJOD = "6 5/8\"",
                TJYield = "84600",
                MinMUT = "42400",
                MaxMUT = "59200",
                ApproxLength = "32.1",
                ConnectionName = "TT550",
                FluidCapacity = "0.89",
                FluidDisplacement = "0.39",
            }
            );

            // ApproxLength is "31.9" with one decimal, while earlier rows use "31.90"; the card
            // shows the text as stored. Torques: 83200 / 2 = 41600 and 0.6 x 83200 = 49920, shown
            // as 49900.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "TSS-105",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "25.72",
                TJID = "4\"",
                TJOD = "6 5/8\"",
                TJYield = "83200",
                MinMUT = "41600",
                MaxMUT = "49900",
                ApproxLength = "31.9",
                ConnectionName = "XT54",
                FluidCapacity = "0.89",
                FluidDisplacement = "0.39",
            }
            );

            // Half of 77100 is 38550, carried as 38600, and 0.6 x 77100 = 46260, shown as 46300.
            // TJOD "7\"" gives 177.8 mm in metric mode.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "26.48",
                TJID = "4\"",
                TJOD = "7\"",
                TJYield = "77100",
                MinMUT = "38600",
                MaxMUT = "46300",
                ApproxLength = "31.8",
                ConnectionName = "HT55",
                FluidCapacity = "0.89",
                FluidDisplacement = "0.40",
            }
            );

            // Half of 83800 is 41900, and 0.6 x 83800 = 50280, shown as 50300.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "25.71",
                TJID = "4\"",
                TJOD = "6 5/8\"",
                TJYield = "83800",
                MinMUT = "41900",
                MaxMUT = "50300",
                ApproxLength = "31.5",
                ConnectionName = "Delta 544",
                FluidCapacity = "0.88",
                FluidDisplacement = "0.39",
            }
            );
            // MinMUT 45000 and MaxMUT 52000 are about 60 % and 69 % of 75060, not half and 60 %.
            // The inch size at the start of ConnectionName is never converted.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "24.97",
                TJID = "4\"",
                TJOD = "7\"",
                TJYield = "75060",
                MinMUT = "45000",
                MaxMUT = "52000",
                ApproxLength = "31.5",
                ConnectionName = "5 1/2\" FH DSTJ",
                FluidCapacity = "0.89",
                FluidDisplacement = "0.40",
            }
            );

            // Same TT550 tool joint and rating as the TSS-105 row. Only Grade, AdjustedWT (25.75
            // against 25.3) and ApproxLength (32.4 against 32.1) differ.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "25.75",
                TJID = "4 1/4\"",
                TJOD = "6 5/8\"",
                TJYield = "84600",
                MinMUT = "42400",
                MaxMUT = "59200",
                ApproxLength = "32.4",
                ConnectionName = "TT550",
                FluidCapacity = "0.89",
                FluidDisplacement = "0.39",
            }
            );

            // The 70 % rule applies: 0.7 x 79000 = 55300. Half of 79000 is 39500, carried as
            // 39600.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "26.96",
                TJID = "4\"",
                TJOD = "7\"",
                TJYield = "79000",
                MinMUT = "39600",
                MaxMUT = "55300",
                ApproxLength = "32.1",
                ConnectionName = "uGPDS55",
                FluidCapacity = "0.88",
                FluidDisplacement = "0.41",
            }
            );

            // The torques are not half and 60 % of 82300: half would be 41150 against the 39500
            // carried. The name is kept distinct from "5 1/2\" FH DSTJ" by equality.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "26.98",
                TJID = "4\"",
                TJOD = "7\"",
                TJYield = "82300",
                MinMUT = "39500",
                MaxMUT = "51400",
                ApproxLength = "31.5",
                ConnectionName = "5 1/2\" FH VAM",
                FluidCapacity = "0.89",
                FluidDisplacement = "0.41",
            }
            );
            // Half of 78844 is 39422, carried as 39400, and 0.6 x 78844 = 47306, shown as 47300.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.778",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "21.9",
                AdjustedWT = "26.82",
                TJID = "4\"",
                TJOD = "7\"",
                TJYield = "78844",
                MinMUT = "39400",
                MaxMUT = "47300",
                ApproxLength = "31.5",
                ConnectionName = "GPDS55",
                FluidCapacity = "0.88",
                FluidDisplacement = "0.41",
            }
            );

            // The 24.7 tube gives (5.5 - 4.670) / 2 = 0.415. The XT54 joint values match the
            // TSS-105 XT54 row: 83200 / 2 = 41600 and 0.6 x 83200 = 49920, shown as 49900.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.670",
                Range = "II",
                Grade = "HS3-125",
                WallThickness = "0.415",
                NominalWT = "24.7",
                AdjustedWT = "28.5",
                TJID = "4\"",
                TJOD = "6 5/8\"",
                TJYield = "83200",
                MinMUT = "41600",
                MaxMUT = "49900",
                ApproxLength = "31.5",
                ConnectionName = "XT54",
                FluidCapacity = "0.84",
                FluidDisplacement = "0.43",
            }
            );

            // Half of 85800 is 42900, and 0.6 x 85800 = 51480, shown as 51500. TJOD "7 1/4\""
            // gives 184.15 mm in metric mode.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 1/2\"",
                PipeID = "4.670",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.415",
                NominalWT = "24.7",
                AdjustedWT = "29.09",
                TJID = "4\"",
                TJOD = "7 1/4\"",
                TJYield = "85800",
                MinMUT = "42900",
                MaxMUT = "51500",
                ApproxLength = "31.9",
                ConnectionName = "XT-M57",
                FluidCapacity = "0.86",
                FluidDisplacement = "0.44",
            }
            );

            // The 5 7/8 in. tube gives (5.875 - 5.235) / 2 = 0.320. NominalWT and AdjustedWT are
            // both 26.99 in this row, and 26.99 / 65.4 = 0.413, shown as 0.41. The VX57 torques
            // are not half or 60 % of 121000.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.235",
                Range = "II",
                Grade = "VM-165",
                WallThickness = "0.320",
                NominalWT = "26.99",
                AdjustedWT = "26.99",
                TJID = "3 7/8\"",
                TJOD = "7 1/4\"",
                TJYield = "121000",
                MinMUT = "73700",
                MaxMUT = "77700",
                ApproxLength = "31.0",
                ConnectionName = "VX57",
                FluidCapacity = "1.03",
                FluidDisplacement = "0.41",
            }
            );

            // The XT57 torques are 94200 / 2 = 47100, carried as 47200, and 0.6 x 94200 = 56520,
            // shown as 56500.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.153",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "23.4",
                AdjustedWT = "28.31",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "94200",
                MinMUT = "47200",
                MaxMUT = "56500",
                ApproxLength = "32.2",
                ConnectionName = "XT57",
                FluidCapacity = "1.03",
                FluidDisplacement = "0.43",
            }
            );

            // The TT585 torques are 103400 / 2 = 51700, carried as 51800, and 0.7 x 103400 =
            // 72380, shown as 72400.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.153",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.361",
                NominalWT = "23.4",
                AdjustedWT = "26.94",
                TJID = "4 1/2\"",
                TJOD = "7\"",
                TJYield = "103400",
                MinMUT = "51800",
                MaxMUT = "72400",
                ApproxLength = "31.8",
                ConnectionName = "TT585",
                FluidCapacity = "1.04",
                FluidDisplacement = "0.41",
            }
            );
            // Same XT57 tool joint and rating as the S-135 row on this tube. AdjustedWT 28.17
            // against 28.31 still gives 0.43 displacement (28.17 / 65.4 = 0.431).
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.153",
                Range = "II",
                Grade = "Z-140",
                WallThickness = "0.361",
                NominalWT = "23.4",
                AdjustedWT = "28.17",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "94200",
                MinMUT = "47200",
                MaxMUT = "56500",
                ApproxLength = "32.1",
                ConnectionName = "XT57",
                FluidCapacity = "1.03",
                FluidDisplacement = "0.43",
            }
            );
            // Same tube and TJ sizes as the Z-140 XT57 row above, but with CTM57's rating: 96600 /
            // 2 = 48300, and MaxMUT carried as 57900.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.153",
                Range = "II",
                Grade = "Z-140",
                WallThickness = "0.361",
                NominalWT = "23.4",
                AdjustedWT = "28.17",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "96600",
                MinMUT = "48300",
                MaxMUT = "57900",
                ApproxLength = "32.1",
                ConnectionName = "CTM57",
                FluidCapacity = "1.03",
                FluidDisplacement = "0.43",
            }
            );
            // Displacement is 27.60 / 65.4 = 0.422, shown as 0.42. The rating is the XT57 set of
            // 94200, 47200 and 56500.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.153",
                Range = "II",
                Grade = "V-150",
                WallThickness = "0.361",
                NominalWT = "23.4",
                AdjustedWT = "27.60",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "94200",
                MinMUT = "47200",
                MaxMUT = "56500",
                ApproxLength = "31.8",
                ConnectionName = "XT57",
                FluidCapacity = "1.04",
                FluidDisplacement = "0.42",
            }
            );

            // The 26.3 tube gives (5.875 - 5.045) / 2 = 0.415. The rows that follow reuse this
            // tube with different tool joints.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "30.88",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "94200",
                MinMUT = "47200",
                MaxMUT = "56500",
                ApproxLength = "32.1",
                ConnectionName = "XT57",
                FluidCapacity = "0.99",
                FluidDisplacement = "0.47",
            }
            );

            // The TT585 rating (103400, 51800, 72400) matches the 23.4 tube row. AdjustedWT 30.17
            // gives 30.17 / 65.4 = 0.461, shown as 0.46.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "30.17",
                TJID = "4 1/2\"",
                TJOD = "7\"",
                TJYield = "103400",
                MinMUT = "51800",
                MaxMUT = "72400",
                ApproxLength = "32.1",
                ConnectionName = "TT585",
                FluidCapacity = "0.99",
                FluidDisplacement = "0.46",
            }
            );

            // The XT-M57 rating (85800, 42900, 51500) is the same on each XT-M57 row, whatever the
            // tube.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "30.34",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "85800",
                MinMUT = "42900",
                MaxMUT = "51500",
                ApproxLength = "31.8",
                ConnectionName = "XT-M57",
                FluidCapacity = "0.99",
                FluidDisplacement = "0.46",
            }
            );
            // The second TT585 row on this tube has a 4 1/4 in. TJID instead of 4 1/2 in. and
            // TJYield 116900. Half of that is 58450, carried as 58500.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "30.88",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "116900",
                MinMUT = "58500",
                MaxMUT = "81900",
                ApproxLength = "32.1",
                ConnectionName = "TT585",
                FluidCapacity = "0.99",
                FluidDisplacement = "0.47",
            }
            );

            // Range III at 44.5 ft lowers AdjustedWT to 29.92, giving 29.92 / 65.4 = 0.457, shown
            // as 0.46.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "III",
                Grade = "Z-140",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "29.92",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "96600",
                MinMUT = "48300",
                MaxMUT = "57900",
                ApproxLength = "44.5",
                ConnectionName = "CTM57",
                FluidCapacity = "0.99",
                FluidDisplacement = "0.46",
            }
           );


            // V-150 Range II CTM57. Displacement is 31.28 / 65.4 = 0.478, shown as 0.48.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "II",
                Grade = "V-150",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "31.28",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "96600",
                MinMUT = "48300",
                MaxMUT = "57900",
                ApproxLength = "32.4",
                ConnectionName = "CTM57",
                FluidCapacity = "0.98",
                FluidDisplacement = "0.48",
            }
           );

            // V-150 Range III CTM57. Displacement is 29.69 / 65.4 = 0.454, shown as 0.45.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "5.045",
                Range = "III",
                Grade = "V-150",
                WallThickness = "0.415",
                NominalWT = "26.3",
                AdjustedWT = "29.69",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "96600",
                MinMUT = "48300",
                MaxMUT = "57900",
                ApproxLength = "44.5",
                ConnectionName = "CTM57",
                FluidCapacity = "0.99",
                FluidDisplacement = "0.45",
            }
           );
            // The heaviest 5 7/8 in. tube gives (5.875 - 4.875) / 2 = 0.500, and displacement
            // 35.39 / 65.4 = 0.541, shown as 0.54.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "4.875",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.500",
                NominalWT = "28.7",
                AdjustedWT = "35.39",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "96600",
                MinMUT = "48300",
                MaxMUT = "57900",
                ApproxLength = "32.4",
                ConnectionName = "CTM57",
                FluidCapacity = "0.92",
                FluidDisplacement = "0.54",
            }
           );

            // The XT-M57 rating (85800, 42900, 51500) repeats here on the heaviest 5 7/8 in. tube,
            // as on the lighter XT-M57 rows.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "5 7/8\"",
                PipeID = "4.875",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.500",
                NominalWT = "28.7",
                AdjustedWT = "34.52",
                TJID = "4 1/4\"",
                TJOD = "7\"",
                TJYield = "85800",
                MinMUT = "42900",
                MaxMUT = "51500",
                ApproxLength = "32.4",
                ConnectionName = "XT-M57",
                FluidCapacity = "0.92",
                FluidDisplacement = "0.54",
            }
           );

            // For the 6 5/8 in. tube, (6.625 - 5.965) / 2 = 0.330.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.965",
                Range = "II",
                Grade = "VM-165",
                WallThickness = "0.330",
                NominalWT = "25.20",
                AdjustedWT = "31.69",
                TJID = "5 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "180000",
                MinMUT = "110000",
                MaxMUT = "114000",
                ApproxLength = "31.0",
                ConnectionName = "VX69",
                FluidCapacity = "1.41",
                FluidDisplacement = "0.49",
            }
           );
            // Half of 108353 is 54176.5, carried as 54200, and 0.6 x 108353 = 65011.8, shown as
            // 65000. TJOD "8 1/2\"" gives 215.9 mm in metric mode.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.901",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.362",
                NominalWT = "27.70",
                AdjustedWT = "36.18",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "108353",
                MinMUT = "54200",
                MaxMUT = "65000",
                ApproxLength = "31.9",
                ConnectionName = "6 5/8\" FH",
                FluidCapacity = "1.33",
                FluidDisplacement = "0.55",
            }
           );

            // The 27.70 tube gives (6.625 - 5.901) / 2 = 0.362.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.901",
                Range = "III",
                Grade = "V-150",
                WallThickness = "0.362",
                NominalWT = "27.70",
                AdjustedWT = "34.90",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "108353",
                MinMUT = "54200",
                MaxMUT = "65000",
                ApproxLength = "44.6",
                ConnectionName = "6 5/8\" FH",
                FluidCapacity = "1.34",
                FluidDisplacement = "0.53",
            }
           );

            // MaxMUT is near 0.6 x 155552 = 93331, shown as 93300, while MinMUT 85200 is about 55
            // % of TJYield rather than half.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.901",
                Range = "III",
                Grade = "V-150",
                WallThickness = "0.362",
                NominalWT = "27.70",
                AdjustedWT = "34.04",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "155552",
                MinMUT = "85200",
                MaxMUT = "93300",
                ApproxLength = "44.0",
                ConnectionName = "GPDS65",
                FluidCapacity = "1.34",
                FluidDisplacement = "0.52",
            }
           );

            // The 34.02 tube gives (6.625 - 5.581) / 2 = 0.522. As Range III this row has
            // AdjustedWT 44.34 and displacement 44.34 / 65.4 = 0.678, shown as 0.68.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.581",
                Range = "III",
                Grade = "S-135",
                WallThickness = "0.522",
                NominalWT = "34.02",
                AdjustedWT = "44.34",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "108353",
                MinMUT = "54200",
                MaxMUT = "65000",
                ApproxLength = "44.6",
                ConnectionName = "6 5/8\" FH",
                FluidCapacity = "1.20",
                FluidDisplacement = "0.68",
            }
           );

            // This is the Range II form of the same 34.02 tube. The shorter joint gives AdjustedWT
            // 47.54, and 47.54 / 65.4 = 0.727, shown as 0.73.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.581",
                Range = "II",
                Grade = "S-135",
                WallThickness = "0.522",
                NominalWT = "34.02",
                AdjustedWT = "47.54",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "108353",
                MinMUT = "54200",
                MaxMUT = "65000",
                ApproxLength = "32.5",
                ConnectionName = "6 5/8\" FH",
                FluidCapacity = "1.18",
                FluidDisplacement = "0.73",
            }
           );

            // This row differs from the S-135 Range III row on this tube only in Grade; all
            // numbers are the same.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.581",
                Range = "III",
                Grade = "V-150",
                WallThickness = "0.522",
                NominalWT = "34.02",
                AdjustedWT = "44.34",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "108353",
                MinMUT = "54200",
                MaxMUT = "65000",
                ApproxLength = "44.6",
                ConnectionName = "6 5/8\" FH",
                FluidCapacity = "1.20",
                FluidDisplacement = "0.68",
            }
           );

            // Same GPDS65 tool joint and rating as the 27.70 tube row (155552, 85200, 93300), now
            // on the 34.02 tube.
            drillPipeCollection.Add(new TubularDrillPipeSpecs
            {
                PipeOD = "6 5/8\"",
                PipeID = "5.581",
                Range = "III",
                Grade = "V-150",
                WallThickness = "0.522",
                NominalWT = "34.02",
                AdjustedWT = "44.16",
                TJID = "4 1/4\"",
                TJOD = "8 1/2\"",
                TJYield = "155552",
                MinMUT = "85200",
                MaxMUT = "93300",
                ApproxLength = "44.0",
                ConnectionName = "GPDS65",
                FluidCapacity = "1.20",
                FluidDisplacement = "0.67",
            }
           );

            // In heavy-weight rows, Design holds "Conventional", "Spiral" or "Tri-Spiral", and
            // Type holds "Standard", "Integral" or "XD-90". The bore is in TubeID, so
            // WallThickness is (PipeOD - TubeID) / 2: (3.5 - 2.25) / 2 = 0.625. FluidCapacity is
            // TubeID² / 24.51: 5.0625 / 24.51 = 0.2066, shown as 0.207.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "23.29",
                TJOD = "4 3/4\"",
                TJID = "2 1/4\"",
                TJYield = "19200",
                MinMUT = "9600",
                MaxMUT = "11520",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.356",
                FluidCapacity = "0.207",

            }
           );

            // This row has the same tube and NC38 joint as the row before, with a lower rating.
            // 17600 / 2 = 8800 and 0.6 x 17600 = 10560; heavy-weight rows keep these torques
            // unrounded.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "23.29",
                TJOD = "4 3/4\"",
                TJID = "2 1/4\"",
                TJYield = "17600",
                MinMUT = "8800",
                MaxMUT = "10560",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.356",
                FluidCapacity = "0.207",

            }
           );
            // The Spiral counterpart of the first row is heavier (29.72 against 23.29), so
            // displacement rises to 29.72 / 65.4 = 0.454. The bore is unchanged, so capacity stays
            // 0.207.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "29.72",
                TJOD = "4 3/4\"",
                TJID = "2 1/4\"",
                TJYield = "19200",
                MinMUT = "9600",
                MaxMUT = "11520",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.454",
                FluidCapacity = "0.207",

            }
           );

            // The 4 7/8 in. TJOD carries 22900: half is 11450 and 0.6 x 22900 = 13740.
            // Displacement is 23.73 / 65.4 = 0.363.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "23.73",
                TJOD = "4 7/8\"",
                TJID = "2 1/4\"",
                TJYield = "22900",
                MinMUT = "11450",
                MaxMUT = "13740",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.363",
                FluidCapacity = "0.207",

            }
           );
            // TJID "3 2/8\"" is read as 3 + 2/8 = 3.25 in, or 82.55 mm in metric mode; imperial
            // mode shows the text as written. Displacement is 30.16 / 65.4 = 0.461.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "30.16",
                TJOD = "4 7/8\"",
                TJID = "3 2/8\"",
                TJYield = "22900",
                MinMUT = "11450",
                MaxMUT = "13740",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.461",
                FluidCapacity = "0.207",

            }
           );

            // TJID "2 5/16\"" gives 2.3125 in, or 58.74 mm. Capacity is carried as 0.208, while
            // other 2 1/4 in. bore rows carry 0.207. Displacement is 25.36 / 65.4 = 0.388.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "25.36",
                TJOD = "4 7/8\"",
                TJID = "2 5/16\"",
                TJYield = "22900",
                MinMUT = "11450",
                MaxMUT = "13740",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.388",
                FluidCapacity = "0.208",

            }
           );

            // Half of 24800 is 12400, and 0.6 x 24800 = 14880, shown as 14900. Capacity and
            // displacement use two decimals here (0.21 and 0.41) where nearby rows use three.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "26.55",
                TJOD = "5\"",
                TJID = "2 1/4\"",
                TJYield = "24800",
                MinMUT = "12400",
                MaxMUT = "14900",
                ConnectionName = "NC38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.41",
                FluidCapacity = "0.21",

            }
           );
            // MaxMUT is about 0.6 x 34200 = 20520, shown as 20500, but MinMUT 12900 is well under
            // half of TJYield.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "25.36",
                TJOD = "4 7/8\"",
                TJID = "2 1/4\"",
                TJYield = "34200",
                MinMUT = "12900",
                MaxMUT = "20500",
                ConnectionName = "HT38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.388",
                FluidCapacity = "0.207",

            }
           );
            // 0.6 x 29400 = 17640, carried as 17700. TJID "2 9/16\"" gives 2.5625 in, or 65.09 mm
            // in metric mode.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "2 1/4\"",
                PipeOD = "3 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "30.39",
                TJOD = "4 7/8\"",
                TJID = "2 9/16\"",
                TJYield = "29400",
                MinMUT = "12200",
                MaxMUT = "17700",
                ConnectionName = "HT38",
                ApproxLength = "31",
                WallThickness = "0.625",
                FluidDisplacement = "0.388",
                FluidCapacity = "0.207",

            }
           );

            // TubeID 2 9/16 in. is 2.5625, so the wall is (4 - 2.5625) / 2 = 0.719. Capacity is
            // 2.5625² / 24.51 = 6.566 / 24.51 = 0.268.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "29.38",
                TJOD = "4 3/4\"",
                TJID = "2 9/16\"",
                TJYield = "31300",
                MinMUT = "11500",
                MaxMUT = "18800",
                ConnectionName = "XT38",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.499",
                FluidCapacity = "0.268",

            }
           );

            // TT390 uses the 70 % rule here too: 0.7 x 46100 = 32270, shown as 32300, and 46100 /
            // 2 = 23050, carried as 23000.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.81",
                TJOD = "4 7/8\"",
                TJID = "2 9/16\"",
                TJYield = "46100",
                MinMUT = "23000",
                MaxMUT = "32300",
                ConnectionName = "TT390",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.44",
                FluidCapacity = "0.27",

            }
           );

            // MaxMUT is 0.6 x 37000 = 22200 exactly, while MinMUT 12400 is about a third of
            // TJYield. Displacement is 28.24 / 65.4 = 0.432, carried as 0.431.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.24",
                TJOD = "4 7/8\"",
                TJID = "2 9/16\"",
                TJYield = "37000",
                MinMUT = "12400",
                MaxMUT = "22200",
                ConnectionName = "XT39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.431",
                FluidCapacity = "0.268",

            }
           );

            // Same XT39 rating as the Conventional row above. The heavier Tri-Spiral body gives
            // 29.99 / 65.4 = 0.459.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "29.99",
                TJOD = "4 7/8\"",
                TJID = "2 9/16\"",
                TJYield = "37000",
                MinMUT = "12400",
                MaxMUT = "22200",
                ConnectionName = "XT39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.459",
                FluidCapacity = "0.268",

            }
           );

            // 0.6 x 33900 = 20340, shown as 20300. Displacement is 29.82 / 65.4 = 0.456.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Integral",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "29.82",
                TJOD = "4 7/8\"",
                TJID = "2 9/16\"",
                TJYield = "33900",
                MinMUT = "11400",
                MaxMUT = "20300",
                ConnectionName = "XT39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.456",
                FluidCapacity = "0.268",

            }
           );

            // Same rating as the Tri-Spiral Integral row. Displacement is 29.26 / 65.4 = 0.447.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Integral",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "29.26",
                TJOD = "4 7/8\"",
                TJID = "2 9/16\"",
                TJYield = "33900",
                MinMUT = "11400",
                MaxMUT = "20300",
                ConnectionName = "XT39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.447",
                FluidCapacity = "0.268",

            }
           );
            // "XD-90" is a third Type value alongside "Standard" and "Integral", so anything
            // grouping on Type meets three values. The XTM39 torques are 31000 / 2 = 15500 and 0.6
            // x 31000 = 18600.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "XD-90",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.69",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "31000",
                MinMUT = "15500",
                MaxMUT = "18600",
                ConnectionName = "XTM39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.438",
                FluidCapacity = "0.268",

            }
           );

            // The 5 in. TJOD gives this XT39 row a higher rating: 0.6 x 40800 = 24480, shown as
            // 24500.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.69",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "40800",
                MinMUT = "14700",
                MaxMUT = "24500",
                ConnectionName = "XT39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.438",
                FluidCapacity = "0.268",

            }
           );

            // MaxMUT is exactly 0.6 x 28500 = 17100. MinMUT 10700 is below half of TJYield.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Integral",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.69",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "28500",
                MinMUT = "10700",
                MaxMUT = "17100",
                ConnectionName = "HT40",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.438",
                FluidCapacity = "0.268",

            }
           );

            // Same HT40 rating as the Conventional Integral row. AdjustedWT rises to 30.48 for the
            // Tri-Spiral body.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Integral",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "30.48",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "28500",
                MinMUT = "10700",
                MaxMUT = "17100",
                ConnectionName = "HT40",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.463",
                FluidCapacity = "0.268",

            }
           );
            // MinMUT 9000 and MaxMUT 31500 are about 21 % and 73 % of 43300. The same two torques
            // appear on the WT38 drill collar row, whose TJYield is 37000.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Integral",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.69",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "43300",
                MinMUT = "9000",
                MaxMUT = "31500",
                ConnectionName = "WT38",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.466",
                FluidCapacity = "0.268",

            }
           );

            // Half of 37200 is 18600, and 0.6 x 37200 = 22320, shown as 22300.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.69",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "37200",
                MinMUT = "18600",
                MaxMUT = "22300",
                ConnectionName = "XTM39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.438",
                FluidCapacity = "0.268",

            }
           );

            // Half of 34100 is 17050, carried as 17000. This is the third XTM39 row, with the same
            // sizes and weight as the other 5 in. TJOD rows.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Integral",
                TubeID = "2 9/16\"",
                PipeOD = "4\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "28.69",
                TJOD = "5\"",
                TJID = "2 9/16\"",
                TJYield = "34100",
                MinMUT = "17000",
                MaxMUT = "20400",
                ConnectionName = "XTM39",
                ApproxLength = "31",
                WallThickness = "0.719",
                FluidDisplacement = "0.438",
                FluidCapacity = "0.268",

            }
           );

            // A 4 1/2 in. tube with a 2 3/4 in. bore gives (4.5 - 2.75) / 2 = 0.875. Displacement
            // is 38.03 / 65.4 = 0.581, shown as 0.58. Torques are 16650 and 19980, carried as
            // 16700 and 20000.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 3/4\"",
                PipeOD = "4 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "38.03",
                TJOD = "5 1/4\"",
                TJID = "2 3/4\"",
                TJYield = "33300",
                MinMUT = "16700",
                MaxMUT = "20000",
                ConnectionName = "GPDS40",
                ApproxLength = "31",
                WallThickness = "0.875",
                FluidDisplacement = "0.58",
                FluidCapacity = "0.31",
            }
           );

            // ApproxLength is "32" here, against "31" on the other heavy-weight rows. The torques
            // 25600 and 36000 are about 57 % and 81 % of 44700.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "2 3/4\"",
                PipeOD = "4 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "37.23",
                TJOD = "5 1/4\"",
                TJID = "2 3/4\"",
                TJYield = "44700",
                MinMUT = "25600",
                MaxMUT = "36000",
                ConnectionName = "Delta 425",
                ApproxLength = "32",
                WallThickness = "0.875",
                FluidDisplacement = "0.57",
                FluidCapacity = "0.31",
            }
           );

            // Half of 38200 is 19100, and 0.6 x 38200 = 22920, shown as 22900. Displacement is
            // 36.85 / 65.4 = 0.563, carried as 0.564.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Integral",
                TubeID = "2 3/4\"",
                PipeOD = "4 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "36.85",
                TJOD = "5 1/4\"",
                TJID = "2 3/4\"",
                TJYield = "38200",
                MinMUT = "19100",
                MaxMUT = "22900",
                ConnectionName = "XTM40",
                ApproxLength = "31",
                WallThickness = "0.875",
                FluidDisplacement = "0.564",
                FluidCapacity = "0.345",
            }
           );

            // Capacity for the 2 3/4 in. bore is 7.5625 / 24.51 = 0.309. Displacement is 43.31 /
            // 65.4 = 0.662. MaxMUT 64786 is not rounded to the hundred.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "2 3/4\"",
                PipeOD = "4 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "43.31",
                TJOD = "6 1/4\"",
                TJID = "2 3/4\"",
                TJYield = "108000",
                MinMUT = "49800",
                MaxMUT = "64786",
                ConnectionName = "TT-485",
                ApproxLength = "31",
                WallThickness = "0.875",
                FluidDisplacement = "0.662",
                FluidCapacity = "0.309",
            }
           );

            // TubeID 2 11/16 in. is 2.6875, so the wall is (4.5 - 2.6875) / 2 = 0.906. The XTM40
            // torques are exactly half and 60 % of 40000.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Integral",
                TubeID = "2 11/16\"",
                PipeOD = "4 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "39.53",
                TJOD = "5 1/4\"",
                TJID = "2 11/16\"",
                TJYield = "40000",
                MinMUT = "20000",
                MaxMUT = "24000",
                ConnectionName = "XTM40",
                ApproxLength = "31",
                WallThickness = "0.906",
                FluidDisplacement = "0.605",
                FluidCapacity = "0.33",
            }
           );

            // MaxMUT is carried equal to TJYield (98300). Displacement is 51.66 / 65.4 = 0.790,
            // shown as 0.79, and WallThickness "1" converts to 25.4 mm in metric mode.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "51.66",
                TJOD = "6 1/2\"",
                TJID = "3\"",
                TJYield = "98300",
                MinMUT = "31000",
                MaxMUT = "98300",
                ConnectionName = "XT50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.79",
                FluidCapacity = "0.367",
            }
           );

            // A 3 in. bore in a 5 in. tube gives a wall of 1 and a capacity of 9 / 24.51 = 0.367.
            // The NC50 torques are 52000 / 2 = 26000 and 0.6 x 52000 = 31200.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Integral",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "57.93",
                TJOD = "6 1/2\"",
                TJID = "3\"",
                TJYield = "52000",
                MinMUT = "26000",
                MaxMUT = "31200",
                ConnectionName = "NC50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.885",
                FluidCapacity = "0.367",
            }
           );

            // MaxMUT is 0.6 x 105300 = 63180, shown as 63200. Displacement is 49.77 / 65.4 =
            // 0.761, shown as 0.76.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "49.77",
                TJOD = "6 5/8\"",
                TJID = "3\"",
                TJYield = "105300",
                MinMUT = "35100",
                MaxMUT = "63200",
                ConnectionName = "XT50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.76",
                FluidCapacity = "0.367",
            }
           );

            // Half of 53000 is 26500. MaxMUT is carried as 27500, only 1000 above it.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Integral",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "57.93",
                TJOD = "6 5/8\"",
                TJID = "3\"",
                TJYield = "53000",
                MinMUT = "26500",
                MaxMUT = "27500",
                ConnectionName = "NC50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.885",
                FluidCapacity = "0.367",
            }
           );

            // TubeID and TJID are separate fields and can differ: here the tube bore is 3 in. and
            // the tool joint bore is 3 1/16 in. The torques are 56500 / 2 = 28250 and 0.6 x 56500
            // = 33900.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "49.77",
                TJOD = "6 5/8\"",
                TJID = "3 1/16\"",
                TJYield = "56500",
                MinMUT = "28250",
                MaxMUT = "33900",
                ConnectionName = "NC50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.76",
                FluidCapacity = "0.367",
            }
           );
            // Same NC50 rating as the Conventional row above, with the Spiral weight 58.55. TJID
            // "3 1/16\"" gives 3.0625 in, or 77.79 mm.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "58.55",
                TJOD = "6 5/8\"",
                TJID = "3 1/16\"",
                TJYield = "56500",
                MinMUT = "28250",
                MaxMUT = "33900",
                ConnectionName = "NC50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.894",
                FluidCapacity = "0.367",
            }
           );

            // Half of 56300 is 28150, and 0.6 x 56300 = 33780, carried as 33700. Capacity is
            // carried as 0.369 against 0.367 on the other 3 in. bore rows.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "3\"",
                PipeOD = "5\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "52.34",
                TJOD = "6 5/8\"",
                TJID = "3 1/16\"",
                TJYield = "56300",
                MinMUT = "28150",
                MaxMUT = "33700",
                ConnectionName = "NC50",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.801",
                FluidCapacity = "0.369",
            }
           );

            // A 3 1/4 in. bore in a 5 1/2 in. tube gives (5.5 - 3.25) / 2 = 1.125. Capacity is
            // 10.5625 / 24.51 = 0.431.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Integral",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "57.57",
                TJOD = "6 5/8\"",
                TJID = "3 1/4\"",
                TJYield = "93200",
                MinMUT = "26600",
                MaxMUT = "55900",
                ConnectionName = "XT54",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.879",
                FluidCapacity = "0.431",
            }
           );
            // MinMUT 56800 and MaxMUT 68200 are about 67 % and 80 % of 85400, not half and 60 %.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "57.57",
                TJOD = "6 5/8\"",
                TJID = "3 1/4\"",
                TJYield = "85400",
                MinMUT = "56800",
                MaxMUT = "68200",
                ConnectionName = "TT550",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.879",
                FluidCapacity = "0.431",
            }
           );

            // TJID "4\"" is larger than TubeID "3 1/4\"" here, so the two bores differ. 0.6 x
            // 77200 = 46320, shown as 46300. Displacement is 60.13 / 65.4 = 0.919, shown as 0.92.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "60.13",
                TJOD = "7\"",
                TJID = "4\"",
                TJYield = "77200",
                MinMUT = "33600",
                MaxMUT = "46300",
                ConnectionName = "HT55",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.92",
                FluidCapacity = "0.462",
            }
           );

            // 0.6 x 106200 = 63720, shown as 63700. The same XT57 rating appears on both 5 7/8 in.
            // XT57 rows.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "59.51",
                TJOD = "7\"",
                TJID = "4\"",
                TJYield = "106200",
                MinMUT = "36400",
                MaxMUT = "63700",
                ConnectionName = "XT57",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.909",
                FluidCapacity = "0.431",
            }
           );

            // TJOD "7 1/8\"" and TJID "3 5/16\"" (84.14 mm in metric mode). 0.6 x 105700 = 63420,
            // shown as 63400. Displacement is 60.87 / 65.4 = 0.931.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "60.87",
                TJOD = "7 1/8\"",
                TJID = "3 5/16\"",
                TJYield = "105700",
                MinMUT = "40600",
                MaxMUT = "63400",
                ConnectionName = "HT55",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.931",
                FluidCapacity = "0.433",
            }
           );

            // A third HT55 variant with TJOD "7 1/4\"", or 184.15 mm in metric mode. Its weight,
            // 60.87, is the same as the 7 1/8 in. row.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Integral",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "60.87",
                TJOD = "7 1/4\"",
                TJID = "3 1/4\"",
                TJYield = "105500",
                MinMUT = "41600",
                MaxMUT = "63500",
                ConnectionName = "HT55",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.93",
                FluidCapacity = "0.431",
            }
           );

            // Half of 78500 is 39250, and 0.6 x 78500 = 47100. TJOD "7 1/2\"" gives 190.5 mm in
            // metric mode.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "3 1/4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "62.27",
                TJOD = "7 1/2\"",
                TJID = "3 5/16\"",
                TJYield = "78500",
                MinMUT = "39250",
                MaxMUT = "47100",
                ConnectionName = "5 1/2\" FH",
                ApproxLength = "31",
                WallThickness = "1.125",
                FluidDisplacement = "0.951",
                FluidCapacity = "0.431",
            }
           );

            // A 3 1/2 in. bore gives (5.5 - 3.5) / 2 = 1. Capacity is 12.25 / 24.51 = 0.4998,
            // shown as 0.5.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Integral",
                TubeID = "3 1/2\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "55.62",
                TJOD = "7\"",
                TJID = "3 1/2\"",
                TJYield = "85200",
                MinMUT = "30100",
                MaxMUT = "44900",
                ConnectionName = "5 1/2\" FH DSTJ",
                ApproxLength = "31",
                WallThickness = "1",
                FluidDisplacement = "0.84",
                FluidCapacity = "0.5",
            }
           );

            // A 4 in. bore in a 5 1/2 in. tube gives (5.5 - 4) / 2 = 0.75. Capacity is 16 / 24.51
            // = 0.653.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Spiral",
                Type = "Standard",
                TubeID = "4\"",
                PipeOD = "5 1/2\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "55.24",
                TJOD = "7 1/8\"",
                TJID = "4\"",
                TJYield = "77500",
                MinMUT = "33800",
                MaxMUT = "46500",
                ConnectionName = "HT55",
                ApproxLength = "31",
                WallThickness = "0.75",
                FluidDisplacement = "0.844",
                FluidCapacity = "0.653",
            }
           );

            // A 5 7/8 in. tube with a 4 in. bore gives (5.875 - 4) / 2 = 0.9375, shown as 0.938.
            // Displacement is 55.14 / 65.4 = 0.843.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "4\"",
                PipeOD = "5 7/8\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "55.14",
                TJOD = "7\"",
                TJID = "4\"",
                TJYield = "106200",
                MinMUT = "36400",
                MaxMUT = "63700",
                ConnectionName = "XT57",
                ApproxLength = "31",
                WallThickness = "0.938",
                FluidDisplacement = "0.843",
                FluidCapacity = "0.653",
            }
           );

            // The Tri-Spiral counterpart weighs 57.42, so displacement is 57.42 / 65.4 = 0.878.
            // Capacity is unchanged because the bore is the same.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "4\"",
                PipeOD = "5 7/8\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "57.42",
                TJOD = "7\"",
                TJID = "4\"",
                TJYield = "106200",
                MinMUT = "36400",
                MaxMUT = "63700",
                ConnectionName = "XT57",
                ApproxLength = "31",
                WallThickness = "0.938",
                FluidDisplacement = "0.878",
                FluidCapacity = "0.653",
            }
           );

            // This heavy-weight TT-585 row uses 60 % for MaxMUT: 0.6 x 116500 = 69900. Its MinMUT
            // is 116500 / 2 = 58250, carried as 58300.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Tri-Spiral",
                Type = "Standard",
                TubeID = "4\"",
                PipeOD = "5 7/8\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "56.93",
                TJOD = "7\"",
                TJID = "4\"",
                TJYield = "116500",
                MinMUT = "58300",
                MaxMUT = "69900",
                ConnectionName = "TT-585",
                ApproxLength = "31",
                WallThickness = "0.938",
                FluidDisplacement = "0.87",
                FluidCapacity = "0.653",
            }
           );

            // A 4 1/2 in. bore in a 6 5/8 in. tube gives (6.625 - 4.5) / 2 = 1.0625, shown as
            // 1.063. Capacity is 20.25 / 24.51 = 0.826, displacement 73.59 / 65.4 = 1.125, and
            // torques are half and 60 % of 92500.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "4 1/2\"",
                PipeOD = "6 5/8\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "73.59",
                TJOD = "8 1/2\"",
                TJID = "4 5/8\"",
                TJYield = "92500",
                MinMUT = "46250",
                MaxMUT = "55500",
                ConnectionName = "6 5/8\" FH",
                ApproxLength = "31",
                WallThickness = "1.063",
                FluidDisplacement = "1.125",
                FluidCapacity = "0.826",
            }
           );

            // Same tube and weight as the row above, but with TJID 4 1/2 in. and TJYield 75000,
            // whose half and 60 % are exactly 37500 and 45000.
            hwdpCollection.Add(new HWDPSpecs
            {
                Design = "Conventional",
                Type = "Standard",
                TubeID = "4 1/2\"",
                PipeOD = "6 5/8\"",
                PipeID = "999",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "73.59",
                TJOD = "8 1/2\"",
                TJID = "4 1/2\"",
                TJYield = "75000",
                MinMUT = "37500",
                MaxMUT = "45000",
                ConnectionName = "6 5/8\" FH",
                ApproxLength = "31",
                WallThickness = "1.063",
                FluidDisplacement = "1.125",
                FluidCapacity = "0.826",
            }
           );

            // In drill collar rows, Type holds "Slick" or "Spiral" and Design is "0". Sizes come
            // from PipeOD and TubeID: (2.5 - 1.375) / 2 = 0.5625, shown as 0.563. Displacement is
            // 11.50 / 65.4 = 0.176. MinMUT is 4200 / 2 = 2100.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 3/8\"",
                PipeOD = "2 1/2\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "11.50",
                TJOD = "999",
                TJID = "999",
                TJYield = "4200",
                MinMUT = "2100",
                MaxMUT = "2400",
                ConnectionName = "MW20",
                ApproxLength = "31.5",
                WallThickness = "0.563",
                FluidDisplacement = "0.176",
                FluidCapacity = "0.076",
            }
           );
            // A 3 1/8 in. collar with a 1 1/2 in. bore gives (3.125 - 1.5) / 2 = 0.8125, shown as
            // 0.813. Capacity is 2.25 / 24.51 = 0.092. The torques are 8500 / 2 = 4250, carried as
            // 4300, and 0.6 x 8500 = 5100.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 1/2\"",
                PipeOD = "3 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "19.83",
                TJOD = "999",
                TJID = "999",
                TJYield = "8500",
                MinMUT = "4300",
                MaxMUT = "5100",
                ConnectionName = "2 7/8\" HTPAC",
                ApproxLength = "31.5",
                WallThickness = "0.813",
                FluidDisplacement = "0.307",
                FluidCapacity = "0.092",
            }
           );

            // This Spiral row and the Slick row after it have the same weight, sizes and ratings;
            // Type is the only field that differs. The wall is (3.125 - 1.25) / 2 = 0.9375, shown
            // as 0.938.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "1 1/4\"",
                PipeOD = "3 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "21.65",
                TJOD = "999",
                TJID = "999",
                TJYield = "10300",
                MinMUT = "5100",
                MaxMUT = "6200",
                ConnectionName = "2 7/8\" HTPAC",
                ApproxLength = "31.5",
                WallThickness = "0.938",
                FluidDisplacement = "0.336",
                FluidCapacity = "0.063",
            }
           );

            // Type is the only difference from the Spiral row above. Torques: 10300 / 2 = 5150,
            // carried as 5100, and 0.6 x 10300 = 6180, shown as 6200.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 1/4\"",
                PipeOD = "3 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "21.65",
                TJOD = "999",
                TJID = "999",
                TJYield = "10300",
                MinMUT = "5100",
                MaxMUT = "6200",
                ConnectionName = "2 7/8\" HTPAC",
                ApproxLength = "31.5",
                WallThickness = "0.938",
                FluidDisplacement = "0.336",
                FluidCapacity = "0.063",
            }
           );
            // Same collar body as the HTPAC rows, with a different connection: 12300 / 2 = 6150,
            // carried as 6200, and 0.6 x 12300 = 7380, shown as 7400.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 1/4\"",
                PipeOD = "3 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "21.65",
                TJOD = "999",
                TJID = "999",
                TJYield = "12300",
                MinMUT = "6200",
                MaxMUT = "7400",
                ConnectionName = "2 3/8\" HT-SL-H90",
                ApproxLength = "31.5",
                WallThickness = "0.938",
                FluidDisplacement = "0.336",
                FluidCapacity = "0.063",
            }
           );
            // Half of 6800 is 3400, and 0.6 x 6800 = 4080, shown as 4100. Equality keeps "2 7/8\"
            // PAC" apart from "2 7/8\" HTPAC".
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 1/4\"",
                PipeOD = "3 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "21.65",
                TJOD = "999",
                TJID = "999",
                TJYield = "6800",
                MinMUT = "3400",
                MaxMUT = "4100",
                ConnectionName = "2 7/8\" PAC",
                ApproxLength = "31.5",
                WallThickness = "0.938",
                FluidDisplacement = "0.336",
                FluidCapacity = "0.063",
            }
           );
            // A 3 1/2 in. collar with a 1 1/2 in. bore gives a wall of 1. Capacity is 2.25 / 24.51
            // = 0.092, the same as the 3 1/8 in. collar with that bore.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "1 1/2\"",
                PipeOD = "3 1/2\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "26.39",
                TJOD = "999",
                TJID = "999",
                TJYield = "8800",
                MinMUT = "4400",
                MaxMUT = "5300",
                ConnectionName = "NC26",
                ApproxLength = "31.5",
                WallThickness = "1",
                FluidDisplacement = "0.407",
                FluidCapacity = "0.092",
            }
           );
            // Same body as the NC26 Spiral collar. MinMUT 7400 and MaxMUT 7800 sit close together
            // instead of at half and 60 % of 15100.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 1/2\"",
                PipeOD = "3 1/2\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "26.39",
                TJOD = "999",
                TJID = "999",
                TJYield = "15100",
                MinMUT = "7400",
                MaxMUT = "7800",
                ConnectionName = "CTM26",
                ApproxLength = "31.5",
                WallThickness = "1",
                FluidDisplacement = "0.407",
                FluidCapacity = "0.092",
            }
           );
            // A 1 3/4 in. bore in a 3 7/8 in. collar gives (3.875 - 1.75) / 2 = 1.0625, shown as
            // 1.063. Torques: 12400 / 2 = 6200 and 0.6 x 12400 = 7440, shown as 7400.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "1 3/4\"",
                PipeOD = "3 7/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "31.54",
                TJOD = "999",
                TJID = "999",
                TJYield = "12400",
                MinMUT = "6200",
                MaxMUT = "7400",
                ConnectionName = "2 7/8\" AOH",
                ApproxLength = "31.5",
                WallThickness = "1.063",
                FluidDisplacement = "0.487",
                FluidCapacity = "0.126",
            }
           );

            // A 2 in. bore in a 4 1/8 in. collar gives (4.125 - 2) / 2 = 1.0625, shown as 1.063.
            // In metric mode TubeID "2\"" shows 50.8 mm.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2\"",
                PipeOD = "4 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "34.35",
                TJOD = "999",
                TJID = "999",
                TJYield = "12100",
                MinMUT = "6900",
                MaxMUT = "7500",
                ConnectionName = "NC31",
                ApproxLength = "31.5",
                WallThickness = "1.063",
                FluidDisplacement = "0.529",
                FluidCapacity = "0.164",
            }
           );

            // Type is the only difference from the Spiral NC31 collar above.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "2\"",
                PipeOD = "4 1/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "34.35",
                TJOD = "999",
                TJID = "999",
                TJYield = "12100",
                MinMUT = "6900",
                MaxMUT = "7500",
                ConnectionName = "NC31",
                ApproxLength = "31.5",
                WallThickness = "1.063",
                FluidDisplacement = "0.529",
                FluidCapacity = "0.164",
            }
           );

            // A 2 9/16 in. bore in a 4 3/4 in. collar gives (4.75 - 2.5625) / 2 = 1.094. MinMUT
            // 9000 and MaxMUT 31500 equal those of the heavy-weight WT38 row.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 9/16\"",
                PipeOD = "4 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "42.21",
                TJOD = "999",
                TJID = "999",
                TJYield = "37000",
                MinMUT = "9000",
                MaxMUT = "31500",
                ConnectionName = "WT38",
                ApproxLength = "31.5",
                WallThickness = "1.094",
                FluidDisplacement = "0.651",
                FluidCapacity = "0.269",
            }
           );

            // A 2 3/8 in. bore in a 4 3/4 in. collar gives (4.75 - 2.375) / 2 = 1.1875, shown as
            // 1.188. The NC38 torques are 19200 / 2 = 9600 and 0.6 x 19200 = 11520, shown as
            // 11500.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 3/8\"",
                PipeOD = "4 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "44.66",
                TJOD = "999",
                TJID = "999",
                TJYield = "19200",
                MinMUT = "9600",
                MaxMUT = "11500",
                ConnectionName = "NC38",
                ApproxLength = "31.5",
                WallThickness = "1.188",
                FluidDisplacement = "0.689",
                FluidCapacity = "0.231",
            }
           );

            // A 2 1/4 in. bore gives (4.75 - 2.25) / 2 = 1.25. MinMUT 7100 and MaxMUT 8900 are
            // about 26 % and 32 % of 27560.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 1/4\"",
                PipeOD = "4 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "46.18",
                TJOD = "999",
                TJID = "999",
                TJYield = "27560",
                MinMUT = "7100",
                MaxMUT = "8900",
                ConnectionName = "3 1/2\" PH6",
                ApproxLength = "31.5",
                WallThickness = "1.25",
                FluidDisplacement = "0.714",
                FluidCapacity = "0.206",
            }
           );

            // Half of 17600 is 8800, and 0.6 x 17600 = 10560, carried as 10500.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 1/4\"",
                PipeOD = "4 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "46.18",
                TJOD = "999",
                TJID = "999",
                TJYield = "17600",
                MinMUT = "8800",
                MaxMUT = "10500",
                ConnectionName = "NC38",
                ApproxLength = "31.5",
                WallThickness = "1.25",
                FluidDisplacement = "0.714",
                FluidCapacity = "0.206",
            }
           );

            // The Slick NC38 collar carries the 19200 rating, 9600 and 11500, the same as the 2
            // 3/8 in. bore Spiral NC38 collar.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "2 1/4\"",
                PipeOD = "4 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "46.18",
                TJOD = "999",
                TJID = "999",
                TJYield = "19200",
                MinMUT = "9600",
                MaxMUT = "11500",
                ConnectionName = "NC38",
                ApproxLength = "31.5",
                WallThickness = "1.25",
                FluidDisplacement = "0.714",
                FluidCapacity = "0.206",
            }
           );

            // Half of 32800 is 16400, and 0.6 x 32800 = 19680, shown as 19700.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 1/4\"",
                PipeOD = "4 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "46.18",
                TJOD = "999",
                TJID = "999",
                TJYield = "32800",
                MinMUT = "16400",
                MaxMUT = "19700",
                ConnectionName = "XT-M38",
                ApproxLength = "31.5",
                WallThickness = "1.25",
                FluidDisplacement = "0.714",
                FluidCapacity = "0.206",
            }
           );
            // A 4 7/8 in. collar with a 2 1/4 in. bore gives (4.875 - 2.25) / 2 = 1.3125, shown as
            // 1.313. The torques are exactly half and 60 % of 20000.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 1/4\"",
                PipeOD = "4 7/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "49.36",
                TJOD = "999",
                TJID = "999",
                TJYield = "20000",
                MinMUT = "10000",
                MaxMUT = "12000",
                ConnectionName = "NC38",
                ApproxLength = "31.5",
                WallThickness = "1.313",
                FluidDisplacement = "0.764",
                FluidCapacity = "0.206",
            }
           );
            // Type is the only difference from the Spiral 4 7/8 in. NC38 collar above.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Slick",
                TubeID = "2 1/4\"",
                PipeOD = "4 7/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "49.36",
                TJOD = "999",
                TJID = "999",
                TJYield = "20000",
                MinMUT = "10000",
                MaxMUT = "12000",
                ConnectionName = "NC38",
                ApproxLength = "31.5",
                WallThickness = "1.313",
                FluidDisplacement = "0.764",
                FluidCapacity = "0.206",
            }
           );

            // Half of 40700 is 20350, carried as 20300, and 0.6 x 40700 = 24420, shown as 24400.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 1/4\"",
                PipeOD = "4 7/8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "49.36",
                TJOD = "999",
                TJID = "999",
                TJYield = "40700",
                MinMUT = "20300",
                MaxMUT = "24400",
                ConnectionName = "XT39",
                ApproxLength = "31.5",
                WallThickness = "1.313",
                FluidDisplacement = "0.764",
                FluidCapacity = "0.206",
            }
           );

            // TubeID 2 13/16 in. is 2.8125, so the wall is (6.5 - 2.8125) / 2 = 1.844. Capacity is
            // 7.910 / 24.51 = 0.323.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 13/16\"",
                PipeOD = "6 1/2\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "90.61",
                TJOD = "999",
                TJID = "999",
                TJYield = "38560",
                MinMUT = "19300",
                MaxMUT = "23100",
                ConnectionName = "NC46",
                ApproxLength = "31.5",
                WallThickness = "1.844",
                FluidDisplacement = "1.403",
                FluidCapacity = "0.323",
            }
           );

            // Same body as the NC46 collar above, which has 38560 / 2 = 19280, carried as 19300,
            // and 0.6 x 38560 = 23136, shown as 23100. This NC50 row carries the 56800 rating
            // instead.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 13/16\"",
                PipeOD = "6 1/2\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "90.61",
                TJOD = "999",
                TJID = "999",
                TJYield = "56800",
                MinMUT = "28400",
                MaxMUT = "34100",
                ConnectionName = "NC50",
                ApproxLength = "31.5",
                WallThickness = "1.844",
                FluidDisplacement = "1.403",
                FluidCapacity = "0.323",
            }
           );
            // The 6 3/4 in. collar gives (6.75 - 2.8125) / 2 = 1.969. The NC50 torques are 56800 /
            // 2 = 28400 and 0.6 x 56800 = 34080, shown as 34100.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 13/16\"",
                PipeOD = "6 3/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "99.35",
                TJOD = "999",
                TJID = "999",
                TJYield = "56800",
                MinMUT = "28400",
                MaxMUT = "34100",
                ConnectionName = "NC50",
                ApproxLength = "31.5",
                WallThickness = "1.969",
                FluidDisplacement = "1.537",
                FluidCapacity = "0.323",
            }
           );
            // In the larger collars, displacement comes out near (PipeOD² - TubeID²) / 24.51: (64
            // - 7.910) / 24.51 = 2.288, carried as 2.289. The wall is (8 - 2.8125) / 2 = 2.594.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 13/16\"",
                PipeOD = "8\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "148.01",
                TJOD = "999",
                TJID = "999",
                TJYield = "79000",
                MinMUT = "39500",
                MaxMUT = "47400",
                ConnectionName = "6 5/8\" REG",
                ApproxLength = "31.5",
                WallThickness = "2.594",
                FluidDisplacement = "2.289",
                FluidCapacity = "0.323",
            }
           );
            // The 8 1/4 in. collar gives (8.25 - 2.8125) / 2 = 2.719. PipeOD here is " 8 1/4\""
            // with a leading space, the same text as its picker entry.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "2 13/16\"",
                PipeOD = " 8 1/4\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "158.73",
                TJOD = "999",
                TJID = "999",
                TJYield = "86900",
                MinMUT = "43400",
                MaxMUT = "52100",
                ConnectionName = "6 5/8\" REG",
                ApproxLength = "31.5",
                WallThickness = "2.719",
                FluidDisplacement = "2.453",
                FluidCapacity = "0.323",
            }
           );

            // A 9 1/2 in. collar with a 3 in. bore gives (9.5 - 3) / 2 = 3.25, and displacement
            // (90.25 - 9) / 24.51 = 3.315, carried as 3.314. The torques are 162350 / 2 = 81175,
            // carried as 81200, and 0.6 x 162350 = 97410, shown as 97400.
            dcCollection.Add(new HWDPSpecs
            {
                Design = "0",
                Type = "Spiral",
                TubeID = "3\"",
                PipeOD = "9 1/2\"",
                PipeID = "0",
                Range = "999",
                Grade = "999",
                NominalWT = "999",
                AdjustedWT = "214.4",
                TJOD = "999",
                TJID = "999",
                TJYield = "162350",
                MinMUT = "81200",
                MaxMUT = "97400",
                ConnectionName = "7 5/8\" REG",
                ApproxLength = "31.5",
                WallThickness = "3.25",
                FluidDisplacement = "3.314",
                FluidCapacity = "0.365",
            }
           );

            // The list views get their collections only after every row has been added. Each
            // collection therefore reaches its view already filled, and no per-row
            // CollectionChanged reaches a view during construction. The views hold these same
            // instances, so later changes to the collections show up in the lists.
            HWDPListView.ItemsSource = hwdpCollection;
            // Each view receives a collection that is already complete, so the order of these
            // three assignments has no effect.
            DrillPipeListView.ItemsSource = drillPipeCollection;
            // The link to the ObservableCollection holds only until FilterData assigns a Where
            // query. Such a query raises no change events, so the views follow the collections
            // again only after an "All"/"All" selection or a unit button reassigns them.
            DCListView.ItemsSource = dcCollection;

            // BindingContext is set last, after the picker list properties are filled. Those
            // properties raise no PropertyChanged, so a binding to them sees only what they hold
            // at this moment. Rows inside the list views are bound to their own spec objects, not
            // to the page.
            BindingContext = this;


        }
    }
}
