/*
 * Starts the Forms app as the launcher activity. It swaps the splash theme for the main theme and
 * sets the tab and toolbar layouts. It then initializes Essentials, AdMob and Forms in that order
 * and loads the shared App. Permission results go to Essentials before the base handler.
 */
using Android.App;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using Android.Net;
using Android.Widget;

namespace DordaVel.Droid
{
    /// <summary>
    /// Listing these configuration changes makes Android hand rotation, resize and UI-mode changes
    /// to the running activity instead of destroying and recreating it.
    /// </summary>
    [Activity(Label = "Drilling Studio", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize, Icon = "@mipmap/icon", Theme = "@style/MyTheme.Splash", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // This runs before base.OnCreate so the splash theme from the attribute is replaced
            // before any views are inflated.
            this.SetTheme(Resource.Style.MainTheme);
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);

            //Initialize Essentials
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Admob initialisation
            MobileAds.Initialize(ApplicationContext, "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX");

            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());

        }


        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Essentials needs these results to complete the permission requests it started.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

    }
}
