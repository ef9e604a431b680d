#region

using System;
using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    /// Defines the common functionality of a banner ad client. A banner
    /// ad client implements the underlying support for a <see cref="BannerView" />. Each platform
    /// (Android, iOS, and the Unity Editor) provides their own banner ad client that
    /// implements this interface.
    interface IGoogleMobileAdsBannerClient
    {
        /// Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// Loads a new banner ad. Loading should validate input parameters and
        /// throw an ArgumentException if the arguments are invalid.
        void LoadAd(AdRequest request);

        /// Shows the banner ad.
        void ShowBannerView();

        /// Hides the banner ad.
        void HideBannerView();

        /// Destroys the banner ad.
        void DestroyBannerView();
    }
}
