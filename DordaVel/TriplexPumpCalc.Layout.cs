/*
 * Builds the triplex pump page's UI through BuildPage, with no rod row.
 */
namespace DordaVel
{
    public partial class TriplexPumpCalc : PumpOutputPage
    {
        private void InitializeComponent()
        {
            BuildPage("Triplex Pump", false, OnTapBackArrow, OnTapDeleteBin, Handle_ValueCompleted, RadioButton_StateChanged, Handle_SelectionChanged);
        }
    }
}
