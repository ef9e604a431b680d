using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Static ad calls; each call builds its own interstitial client.
/// </summary>
public static class AdMobEvents
{
    //EVENT CALLS

    /// <summary>
    /// Loads an interstitial for the given ad unit and shows it once it is loaded.
    /// </summary>
    public static void CallInterstitial(int adUnit)
    {
        IGoogleMobileAdsInterstitialClient interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(adUnit.ToString());
        interstitial.LoadAd(new AdRequest());
        if (interstitial.IsLoaded())
            interstitial.ShowInterstitial();
    }
}
