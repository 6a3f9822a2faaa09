using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // A client for communicating with the native Google mobile ads SDK
    // to load, present, and configure interstitial ads.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial view.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad request.
        void LoadAd(AdRequest request);

        // Checks if the interstitial ad is loaded.
        bool IsLoaded();

        // Shows the interstitial ad on the screen.
        void ShowInterstitial();

        // Destroys the interstitial view.
        void DestroyInterstitial();
    }
}
