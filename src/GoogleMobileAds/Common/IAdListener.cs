using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to flatten the interaction with the native extern functions
    //  preventing the direct interaction with the managed callbacks.
    internal interface IAdListener
    {
        void FireAdLoaded();

        /// <summary>
        /// The only event that carries data, a text describing why loading failed.
        /// </summary>
        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
