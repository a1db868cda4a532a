// Stand-in for Xamarin.Essentials' Android platform hooks (Xamarin.Essentials.Platform). The
// Essentials assembly used here is the netstandard one, which has no Platform type and takes no
// activity, so there is nothing to hand over.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
