// Stand-in for the Google Mobile Ads plugin's interstitial client: prints what it would do
// instead of loading and showing an ad.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An ad counts as loaded from LoadAd until it is shown or destroyed.
    /// </summary>
    internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
    {
        string adUnitId;
        bool loaded;

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            Print("created");
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Print("loaded");
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            if (loaded)
            {
                Print("shown");
                loaded = false;
            }
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Print("destroyed");
        }

        void Print(string action)
        {
            Console.WriteLine("Interstitial ad " + adUnitId + ": " + action);
        }
    }
}
