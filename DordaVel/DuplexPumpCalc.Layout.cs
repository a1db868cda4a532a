/*
 * Builds the duplex pump page through PumpOutputPage.BuildPage with this page's handlers.
 */
namespace DordaVel
{
    public partial class DuplexPumpCalc : PumpOutputPage
    {
        private void InitializeComponent()
        {
            BuildPage("Duplex Pump", true, OnTapBackArrow, OnTapDeleteBin, Handle_ValueCompleted, RadioButton_StateChanged, Handle_SelectionChanged);
        }
    }
}
