namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // IGoogleMobileAdsInterstitialClient provides a platform specific interface to interact with
    // the interstitial ad views of the mediation adapters.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Create the interstitial ad view and set its AdUnitId.
        void CreateInterstitialAd(string adUnitId);

        // Send AdRequest to load the ad.
        void LoadAd(AdRequest request);

        // Check if interstitial has been loaded.
        bool IsLoaded();

        // Show the ad on the screen.
        void ShowInterstitial();

        // Destroy the ad.
        void DestroyInterstitial();
    }
}
