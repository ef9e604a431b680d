// Stand-in for the Google Mobile Ads plugin's ad size and ad request: empty, since the stand-in
// client reads neither.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }
}
