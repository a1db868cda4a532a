using System.IO;
using System.Threading.Tasks;

namespace DordaVel
{
    /// <summary>
    /// Saves a report and offers it to the user; each platform registers its own (SaveAndroid).
    /// </summary>
    public interface ISave
    {
        Task SaveAndView(string reportType, string fileName, string contentType, MemoryStream stream);
    }

    /// <summary>
    /// An ad banner drawn by each platform's renderer (AdMobViewRenderer on Android).
    /// </summary>
    public class AdMobView : Xamarin.Forms.View
    {
    }
}
