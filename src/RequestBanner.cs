using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds one interstitial that is reloaded after each display.
/// </summary>
public class RequestBanner {

    private InterstitialAd interstitial;
    private AdRequest request;

    private static string adUnitId = "YOUR_AD_UNIT_ID";
    public void LoadInterstitial()
    {
        // The previous ad is destroyed before replacing it so its native resources are released.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        interstitial = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Shows only an ad that finished loading; otherwise nothing is shown and no reload starts.
    /// LoadInterstitial must run first.
    /// </summary>
    public void GameOver()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            LoadInterstitial();
        }


    }
    
}
