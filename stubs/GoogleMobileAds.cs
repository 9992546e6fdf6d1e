// Stand-in for Google Mobile Ads: no ad service here. LoadAd makes the interstitial loaded, Show
// prints that it was shown and clears loaded; the ad stays on screen until the next frame, when the
// player closes it (AdClosed), unless Destroy tears it down first.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
    }

    public class InterstitialAd
    {
        internal static InterstitialAd onScreen;
        private readonly string adUnitId;
        private bool loaded;

        public event EventHandler<EventArgs> AdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("Interstitial shown: " + adUnitId);
            loaded = false;
            onScreen = this;
        }

        // Called by the engine stand-in at the start of each frame.
        internal static void CloseOnScreen()
        {
            InterstitialAd ad = onScreen;
            onScreen = null;
            if (ad != null)
            {
                Console.WriteLine("Interstitial closed: " + ad.adUnitId);
                ad.AdClosed?.Invoke(ad, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            loaded = false;
            if (onScreen == this)
                onScreen = null;
        }
    }
}
