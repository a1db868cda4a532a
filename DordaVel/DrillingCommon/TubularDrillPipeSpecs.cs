namespace DrillingCommon
{
    /// <summary>
    /// One drill pipe row of TubularSpecs, as the data sets it and the drill pipe card binds it.
    /// Every value is display text, kept as the data gives it.
    /// </summary>
    public class TubularDrillPipeSpecs
    {
        public string PipeOD { get; set; }
        public string PipeID { get; set; }
        public string Range { get; set; }
        public string Grade { get; set; }
        public string WallThickness { get; set; }
        public string NominalWT { get; set; }
        public string AdjustedWT { get; set; }
        public string TJID { get; set; }
        public string TJOD { get; set; }
        public string TJYield { get; set; }
        public string MinMUT { get; set; }
        public string MaxMUT { get; set; }
        public string ApproxLength { get; set; }
        public string ConnectionName { get; set; }
        public string FluidCapacity { get; set; }
        public string FluidDisplacement { get; set; }
    }
}
