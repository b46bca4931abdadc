// Stand-in for the banner-ad SDK (GoogleMobileAds.Api): no ads are loaded or shown; Show and Hide
// print what the banner would do.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) { }
        public void Show() => Console.WriteLine("banner shown");
        public void Hide() => Console.WriteLine("banner hidden");
    }

    public class InterstitialAd { }
}
