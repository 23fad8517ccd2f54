// Stand-in for the Google Mobile Ads (AdMob) SDK: banner and interstitial ads are logged, not shown.
using System;
using UnityEngine;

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
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        string adUnitId;

        /// <summary>
        /// The position is the game's own AdPosition enum (src/GoogleMobileAds/Api), hence System.Enum here.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, Enum position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Show();
        }

        public void Show()
        {
            Debug.Log("Banner shown " + adUnitId);
        }

        public void Hide()
        {
            Debug.Log("Banner hidden " + adUnitId);
        }

        public void Destroy()
        {
            Debug.Log("Banner destroyed " + adUnitId);
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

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

        /// <summary>
        /// A loaded interstitial is shown once and used up.
        /// </summary>
        public void Show()
        {
            if (loaded)
            {
                Debug.Log("Interstitial shown " + adUnitId);
                loaded = false;
            }
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
