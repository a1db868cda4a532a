namespace DordaVel.ViewModel
{
    /// <summary>
    /// Passed by the grading tiles to the grading pages (FixedGradingMainPage).
    /// </summary>
    public class MenuGrading
    {
    }
}

// Namespaces FixedGradingMainPage imports; they hold no types.
namespace DordaVel.CRM.GradingClasses { }
namespace DordaVel.CRM.WellTableClasses { }
namespace DordaVel.CRM.ProspectTablesClasses { }
