/*
 * Creates a bottom banner ad when the scene starts, loads it with an empty request and shows it.
 * The public methods show or hide that banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour
{
    private BannerView bannerView;
    private InterstitialAd interstitial;

    // Use this for initialization
    void Start()
    {

        bannerView = new BannerView("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
         
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        BottomBannerShow();
    }

    /// <summary>
    /// Both methods expect Start to have created bannerView first.
    /// </summary>
    public void BottomBannerShow()
    {
        bannerView.Show();
    }
    public void BottomBannerHide()
    {
        bannerView.Hide();
    }
}
