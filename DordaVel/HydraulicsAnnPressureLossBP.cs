namespace DordaVel
{
    /// <summary>
    /// The annular-loss twin of HydraulicsIntPressureLossBP: the same inputs, page and chart,
    /// showing the annular pressure loss over the cased and open-hole sections in the pressure
    /// unit.
    /// </summary>
    public class HydraulicsAnnPressureLossBP : HydraulicsIntPressureLossBP
    {
        public HydraulicsAnnPressureLossBP()
        {
            Title = "Ann Press Loss";
            ResultCaptionLabel.Text = "Annular Pressure Loss :";
            annularLossOnly = true;
        }
    }
}
