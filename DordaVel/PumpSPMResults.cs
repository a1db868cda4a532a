namespace DordaVel
{
    /// <summary>
    /// One row of the pumping rate table: the strokes per minute, the total output and each
    /// pump's output, in the volume unit per minute.
    /// </summary>
    public class PumpSPMResults
    {
        public double SPM { get; set; }
        public double TotalPumpOutput { get; set; }
        public double PumpOne { get; set; }
        public double PumpTwo { get; set; }
        public double PumpThree { get; set; }
        public double PumpFour { get; set; }
    }
}
