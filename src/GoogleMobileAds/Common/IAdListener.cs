namespace GoogleMobileAds.Common
{
    // IAdListener provides a interface for all the ad events. Platform specific implementations of
    // this interface trigger the ad events, which are then exposed to the publisher.
    internal interface IAdListener
    {
        // Called when an ad is received and loaded.
        void FireAdLoaded();

        // Called when an ad fails to load.
        void FireAdFailedToLoad(string message);

        // Called when an ad opens an overlay that covers the screen.
        void FireAdOpened();

        // Called when the ad is about to close and return control to the app.
        void FireAdClosing();

        // Called when an ad removes an overlay that covers the screen.
        void FireAdClosed();

        // Called when an ad leaves the application (e.g., to go to the browser).
        void FireAdLeftApplication();
    }
}
