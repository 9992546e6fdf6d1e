using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds one interstitial that is reloaded once each display is closed.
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
        // The ad on screen is destroyed and replaced only once the player has closed it.
        interstitial.AdClosed += (sender, args) => LoadInterstitial();

        // Create an empty ad request.
        request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Shows only an ad that finished loading; otherwise nothing is shown and no reload starts.
    /// Closing the ad shown reloads it. LoadInterstitial must run first.
    /// </summary>
    public void GameOver()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }


    }
    
}
