using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A client for communicating with the native Google mobile ads SDK
    // to load, present, and configure banner ads.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an ad with the specified ad request.
        void LoadAd(AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
