using Syncfusion.SfDataGrid.XForms;

namespace DordaVel
{
    /// <summary>
    /// The dark look of the app's data grids (the pump rate table and the survey summary).
    /// </summary>
    public class Dark : DataGridStyle
    {
    }
}
