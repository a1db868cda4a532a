namespace DordaVel
{
    /// <summary>
    /// One row of a nozzle list: how many nozzles of one size, and the unit the size is in
    /// ("/32in" or "mm").
    /// </summary>
    public class NozzleDB
    {
        public double NozzleQuantity { get; set; }
        public double NozzleSize { get; set; }
        public string NozzleUnit { get; set; }
    }
}
