/*
 * Holds the unit the user has chosen for each quantity, the choices for each unit and the factors
 * that convert a value to imperial. It also builds a lookup from rounded mm nozzle sizes to 32nds
 * of an inch. The constructor fills that lookup and then calls SetUnitSet(0), so a new instance
 * starts in imperial units. SetUnitSet switches every quantity except the survey length to one set
 * at once.
 */
using System;
using System.Collections.Generic;

namespace DordaVel
{
    /// <summary>
    /// The unit of each quantity the pages show, its choices (index 0 the imperial unit) and its
    /// factor table: a value in the user's unit times XToImperial[unit] is the imperial value,
    /// except VolumeToImperial, what the pump pages multiply a bbl figure by to get the user's unit.
    /// </summary>
    public class DrillingUnits
    {
        /// <summary>
        /// Each unit property holds one string from its matching array below, and that string is
        /// also the key into the matching factor table.
        /// </summary>
        public string FlowRateUnit { get; set; }
        public string AreaUnit { get; set; }
        public string VelocityUnit { get; set; }
        public string NozzleSizeUnit { get; set; }
        public string HoleSizeUnit { get; set; }
        public string MudWeightUnit { get; set; }
        public string PressureUnit { get; set; }
        public string PowerUnit { get; set; }
        public string ImpactUnit { get; set; }
        public string LengthUnit { get; set; }
        public string DepthUnit { get; set; }
        public string VolumeUnit { get; set; }
        /// <summary>
        /// SetUnitSet never touches this value, and "feet" appears in none of the arrays.
        /// </summary>
        public string LengthSurveyUnit { get; set; } = "feet";

        /// <summary>
        /// In every array, index 0 is the imperial unit and the last entry is the metric unit that
        /// SetUnitSet(1) picks.
        /// </summary>
        public string[] FlowUnitsArray = { "gpm", "lpm", "m^3/min" };
        public string[] AreaUnitsArray = { "in^2", "mm^2" };
        public string[] VelocityUnitsArray = { "ft/s", "m/s" };
        public string[] NozzleSizeUnitsArray = { "/32in", "mm" };
        public string[] HoleSizeUnitsArray = { "in", "mm" };
        public string[] MudWeightUnitsArray = { "ppg", "lb/ft^3", "SG", "kg/m^3" };
        public string[] PressureUnitsArray = { "psi", "kPa" };
        public string[] PowerUnitsArray = { "hp/in^2", "kW/m^2" };
        public string[] ImpactUnitsArray = { "lbf", "N" };
        public string[] LengthUnitsArray = { "in", "mm" };
        public string[] DepthUnitsArray = { "ft", "m" };
        public string[] VolumeUnitsArray = { "bbl", "gal", "L", "m^3" };

        /// <summary>
        /// Multiplying by the factor gives gpm: 100 lpm × 0.264172 = 26.4172 gpm.
        /// </summary>
        public Dictionary<string, double> FlowRateToImperial = new Dictionary<string, double> { { "gpm", 1 }, { "lpm", 0.264172 }, { "m^3/min", 264.172 } };
        public Dictionary<string, double> AreaToImperial = new Dictionary<string, double> { { "in^2", 1 }, { "mm^2", 1 / 645.16 } };
        public Dictionary<string, double> VelocityToImperial = new Dictionary<string, double> { { "ft/s", 1 }, { "m/s", 3.28084 } };
        /// <summary>
        /// These factors give inches, not 32nds: 16 /32in × 1/32 = 0.5 in, and 12.7 mm × 0.03937 ≈
        /// 0.5 in.
        /// </summary>
        public Dictionary<string, double> NozzleUnitsToImperial = new Dictionary<string, double> { { "/32in", 1 / 32.0 }, { "mm", 0.039370078740157 } };
        public Dictionary<string, double> HoleSizeToImperial = new Dictionary<string, double> { { "in", 1 }, { "mm", 0.039370078740157 } };
        /// <summary>
        /// Example: 1.2 SG × 8.3454 ≈ 10.01 ppg.
        /// </summary>
        public Dictionary<string, double> MudWeightToImperial = new Dictionary<string, double> { { "ppg", 1 }, { "lb/ft^3", 0.133681 }, { "SG", 8.34540 }, { "kg/m^3", 0.00834540 } };
        public Dictionary<string, double> PressureToImperial = new Dictionary<string, double> { { "psi", 1 }, { "kPa", 0.145038 } };
        public Dictionary<string, double> PowerToImperial = new Dictionary<string, double> { { "hp/in^2", 1 }, { "kW/m^2", 1 / 1155.84 } };
        public Dictionary<string, double> ImpactToImperial = new Dictionary<string, double> { { "lbf", 1 }, { "N", 0.224809 } };
        public Dictionary<string, double> LengthToImperialInch = new Dictionary<string, double> { { "in", 1 }, { "mm", 0.039370078740157 } };
        public Dictionary<string, double> DepthToImperial = new Dictionary<string, double> { { "ft", 1 }, { "m", 3.28084 } };
        /// <summary>
        /// This table runs the other way: 2 bbl × 42 = 84 gal.
        /// </summary>
        public Dictionary<string, double> VolumeToImperial = new Dictionary<string, double> { { "bbl", 1 }, { "gal", 42 }, { "L", 158.987 }, { "m^3", 0.158987 } };

        /// <summary>
        /// A metric nozzle size (mm, as the pages round it) to its size in 32nds of an inch.
        /// </summary>
        public Dictionary<double, double> MetricToImperial = new Dictionary<double, double>();

        public DrillingUnits()
        {
            // The table covers 1 to 64 thirty-seconds, twice the picker's 7 to 32 range. The key
            // uses the same float-then-round expression as BitTFAPicker, so a picked mm size looks
            // up exactly.
            for (int n = 1; n <= 64; n++)
            {
                // For example, n = 16 gives 0.5 in / 0.03937 = 12.7 mm, so the key 12.7 maps to
                // 16. The indexer overwrites an existing key rather than throwing.
                MetricToImperial[Math.Round(((float)n / 32) / 0.039370078740157, 3)] = n;
            }
            SetUnitSet(0);
        }

        /// <summary>
        /// Sets every quantity to one unit set: 0 imperial (each array's first unit), 1 metric
        /// (each array's last unit).
        /// </summary>
        public void SetUnitSet(int set)
        {
            // Any value other than 0 picks the last unit. With set 1, mud weight becomes "kg/m^3"
            // rather than "SG", and volume becomes "m^3" rather than "L".
            string Pick(string[] units) => set == 0 ? units[0] : units[units.Length - 1];

            FlowRateUnit = Pick(FlowUnitsArray);
            AreaUnit = Pick(AreaUnitsArray);
            VelocityUnit = Pick(VelocityUnitsArray);
            NozzleSizeUnit = Pick(NozzleSizeUnitsArray);
            HoleSizeUnit = Pick(HoleSizeUnitsArray);
            MudWeightUnit = Pick(MudWeightUnitsArray);
            PressureUnit = Pick(PressureUnitsArray);
            PowerUnit = Pick(PowerUnitsArray);
            ImpactUnit = Pick(ImpactUnitsArray);
            LengthUnit = Pick(LengthUnitsArray);
            DepthUnit = Pick(DepthUnitsArray);
            VolumeUnit = Pick(VolumeUnitsArray);
        }
    }
}
