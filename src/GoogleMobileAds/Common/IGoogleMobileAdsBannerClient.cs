namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // IGoogleMobileAdsBannerClient provides a platform specific interface to interact with the ad
    // views of the mediation adapters.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Create the banner ad view and set its AdUnitId, AdSize and AdPosition.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Send AdRequest to load the ad.
        void LoadAd(AdRequest request);

        // Show the ad on the screen.
        void ShowBannerView();

        // Hide the ad from the screen.
        void HideBannerView();

        // Destroy the ad.
        void DestroyBannerView();
    }
}
