using Xamarin.Forms;

namespace DordaVel
{
    /// <summary>
    /// The nozzle velocity page's nozzle list: the impact page's nozzle input on app.nozzleDBList,
    /// whose total comes back as the velocity page's TFA.
    /// </summary>
    public class NozzleVelTFAInput : BitImpactTFAInput
    {
        public NozzleVelTFAInput() : base(((App)Application.Current).nozzleDBList, tfa => ((App)Application.Current)._TFABitNozzleVel = tfa)
        {
        }
    }
}
