using DrillingCommon;

namespace DordaVel.ViewModels
{
    /// <summary>
    /// One heavy-weight drill pipe or drill collar row of TubularSpecs: the drill pipe fields
    /// plus those the HWDP and drill collar cards bind.
    /// </summary>
    public class HWDPSpecs : TubularDrillPipeSpecs
    {
        public string Design { get; set; }
        public string Type { get; set; }
        public string TubeID { get; set; }
    }
}
