namespace DordaVel
{
    public partial class BitCalculationMenu
    {
        /// <summary>
        /// The drawer menu's row: the cell BitCalculationMenu's CreateMenuItemCell builds.
        /// </summary>
        private sealed class DrawerMenuItemTemplate
        {
            internal object[] parentValues;
            internal BitCalculationMenu root;

            internal object LoadDataTemplate()
            {
                return root.CreateMenuItemCell();
            }
        }
    }
}
