#region

using System;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// Defines the common functionality of an interstitial ad client.
    /// An interstitial ad client implements the underlying support for an <see cref="InterstitialAd" />.
    /// Each platform (Android, iOS, and the Unity Editor) provides their own
    /// interstitial ad client that implements this interface.
    interface IGoogleMobileAdsInterstitialClient
    {
        /// Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        /// Loads a new interstitial ad. Loading should validate input parameters and throw an
        /// System.ArgumentException if the argument's invalid.
        void LoadAd(AdRequest request);

        /// Gets a value indicating whether an ad has been loaded successfully into the ad.
        bool IsLoaded();

        /// Displays the interstitial ad if it's loaded. ShowInterstitial() should validate the
        /// ad's loaded status.
        void ShowInterstitial();

        /// Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
