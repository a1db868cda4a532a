namespace DordaVel
{
    /// <summary>
    /// One pump of the pump setup: its sizes are in the length unit it was entered in
    /// (CurrentUnit), its efficiency in percent. RodSize is 0 for a triplex pump.
    /// </summary>
    public class MudPumps
    {
        public int PumpNumber { get; set; }
        public string PumpType { get; set; }
        public double LinerSize { get; set; }
        public double RodSize { get; set; }
        public double StrokeLength { get; set; }
        public double Efficiency { get; set; }
        public string CurrentUnit { get; set; }
    }
}
