using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;



public class LoadBigAds : MonoBehaviour
{
    private InterstitialAd interstitial;
    private string adBigAds = "ca-app-pub-0000000000000000/0000000001";
    // Start is called before the first frame update
    void Start()
    {
        RequestInterstitial();
    }
    /// <summary>
    /// Destroys the current interstitial, replaces it with a new one and starts loading it.
    /// </summary>
    private void RequestInterstitial(){
        if(interstitial != null){
            interstitial.Destroy();
        }
        interstitial = new InterstitialAd(adBigAds);

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    /// <summary>
    /// Shows the AdMob interstitial if loaded; otherwise plays a Unity Ads video and requests a
    /// fresh interstitial.
    /// </summary>
    public void ShowAdsBigFull(){
        if(interstitial.IsLoaded()){
            interstitial.Show();
        }else{
            VideoUnitySkip();
            RequestInterstitial();
        }
    }
    public void VideoUnitySkip(){
        Advertisement.Show();
    }
    /// <summary>
    /// The rewarded video comes from Unity Ads; if it is not ready, this falls back to the AdMob
    /// interstitial, when loaded, and then requests a new one.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }else if(interstitial.IsLoaded()){
            interstitial.Show();
            RequestInterstitial();
        }
    }
    /// <summary>
    /// Only logs the outcome; no reward is granted here.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
