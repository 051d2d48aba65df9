// Stand-in for GoogleMobileAds.Api.CustomNativeTemplateAd: only named as a property type, no ad behind it.
namespace GoogleMobileAds.Api {
    public class CustomNativeTemplateAd {
    }
}
