using UnityEngine;

/// <summary>
/// AdMob calls of the scenes, handed on to the banner and interstitial scripts.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    public bannerAds banner;
    public LoadBigAds bigAds;

    public void ShowBanner()
    {
        banner.Show();
    }

    public void HideBanner()
    {
        banner.Hide();
    }

    public void ShowInterstitial(System.Action onClosed = null)
    {
        bigAds.ShowAdsBigFull();
        if (onClosed != null)
        {
            onClosed();
        }
    }
}
