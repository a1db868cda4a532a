/*
 * Supplies the Android native view for the shared AdMobView element. When an element is attached
 * and no native control exists yet, it builds a banner AdView, starts loading an ad into it and
 * hands it to the renderer as its control.
 */
using Android.Gms.Ads;
using Android.Widget;
using DordaVel.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AdMobView), typeof(AdMobViewRenderer))]
namespace DordaVel.Droid
{
    public class AdMobViewRenderer : ViewRenderer<AdMobView, AdView>
    {
        public AdMobViewRenderer(Android.Content.Context context) : base(context) { }

        AdView CreateAdView()
        {
            // Create Admob Banner View
            var adView = new AdView(Context);
            adView.AdSize = AdSize.Banner;
            adView.AdUnitId = "ca-app-pub-3940256099942544/6300978111";
            // MatchParent in both directions lets the banner fill whatever space the Forms layout
            // gives the element.
            adView.LayoutParameters = new LinearLayout.LayoutParams(
                LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

            // Request Ad
            var adParams = new AdRequest.Builder().Build();
            adView.LoadAd(adParams);

            return adView;
        }

        protected override void OnElementChanged(
            ElementChangedEventArgs<AdMobView> e)
        {
            base.OnElementChanged(e);

            // The Control check keeps the existing AdView when the element changes again, so a
            // second banner and ad request are not created.
            if (e.NewElement != null && this.Control == null)
            {
                var adView = CreateAdView();
                this.SetNativeControl(adView);
            }
        }


    }


}
