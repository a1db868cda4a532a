/*
 * Holds the fixed choice lists for a bit dull grading form. Each public member is the set of
 * strings offered for one grading field, and an instance carries nothing else.
 */
using System.Collections.Generic;

namespace DordaVel
{
    public class FixedGradingData
    {
        /// <summary>
        /// Most lists start with an empty string so that a field can be left unselected. This one
        /// is a List rather than an array, so entries can be added or removed at run time.
        /// </summary>
        public List<string> RowsSelectionArray = new List<string>() { "", "0", "1", "2", "3", "4", "5", "6", "7", "8" };
        public string[] DullCharSelectionArray = { "", "BF", "BT", "BU", "CR", "CT", "DL", "ER", "HC", "JD", "LM", "LN", "LT", "NO", "NR", "PN", "RO", "RR", "WO", "WT" };
        public string[] LocationSelectionArray = { "", "A", "C", "G", "N", "S", "T" };
        /// <summary>
        /// Holds only "X" and has no blank entry, unlike the other lists.
        /// </summary>
        public string[] BearingSealsSelectionArray = { "X" };
        /// <summary>
        /// Roller cone bits: 0 to 8 for the bearing life used, E, F or N for sealed bearings.
        /// </summary>
        public string[] RollerBearingSealsSelectionArray = { "", "0", "1", "2", "3", "4", "5", "6", "7", "8", "E", "F", "N" };
        public string[] GaugeSelectionArray = { "", "I", " 1/16", " 1/8", " 3/16", " 1/4", " 5/16", "3/8", "7/16", "1/2", "9/16", "5/8", "11/16", "3/4", "13/16", "7/8", "15/16", "1" };
        public string[] ReasonPulledSelectionArray = { "", "BHA", "CM", "CP", "DMF", "DP", "DSF", "DST", "DTF", "FM", "HP", "HR", "LIH", "LOG", "PP", "PR", "RIG", "TD", "TQ", "TW", "WC", "WO" };
        
        public FixedGradingData()
        {
        }
    }
}
