namespace DordaVel.ViewModel
{
    /// <summary>
    /// Passed by the grading tiles to the grading pages (FixedGradingMainPage).
    /// </summary>
    public class MenuGrading
    {
    }
}
