// Stand-in for the MarcTron AdMob plugin (assembly Plugin.MtAdmob): the banner view keeps its ad
// unit id and personalization setting, and shows and fetches nothing.
using Xamarin.Forms;

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public static readonly BindableProperty AdsIdProperty =
            BindableProperty.Create(nameof(AdsId), typeof(string), typeof(MTAdView), null);

        public static readonly BindableProperty PersonalizedAdsProperty =
            BindableProperty.Create(nameof(PersonalizedAds), typeof(bool), typeof(MTAdView), false);

        public string AdsId
        {
            get => (string)GetValue(AdsIdProperty);
            set => SetValue(AdsIdProperty, value);
        }

        public bool PersonalizedAds
        {
            get => (bool)GetValue(PersonalizedAdsProperty);
            set => SetValue(PersonalizedAdsProperty, value);
        }
    }
}

// The app imports these namespaces and uses none of their types.
namespace MarcTron.Plugin.Exceptions
{
    internal static class NamespaceHolder
    {
    }
}

namespace Plugin.MtAdmob
{
    internal static class NamespaceHolder
    {
    }
}
