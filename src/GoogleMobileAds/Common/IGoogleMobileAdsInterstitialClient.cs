using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Client interface to communicate with the underlying ad implementation.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load an ad.
        void LoadAd(AdRequest request);

        // Returns whether an ad is loaded.
        bool IsLoaded();

        // Show the loaded ad.
        void ShowInterstitial();

        // Destroy the ad.
        void DestroyInterstitial();
    }
}
