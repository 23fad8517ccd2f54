using UnityEngine;
using GoogleMobileAds.Api;

public class bannerAds : MonoBehaviour
{
    private BannerView bannerView;
    private string adUnitId = "ca-app-pub-0000000000000000/0000000000";
    // Start is called before the first frame update
    void Start()
    {
        RequestBanner();
    }
    public void Hide() {
        bannerView.Hide();
    }
    public void Show(){
        bannerView.Show();
    }
    void OnDestroy()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
    }
    /// <summary>
    /// Each call destroys the previous banner, creates a new bottom banner and loads it; Hide and
    /// Show need this to have run first.
    /// </summary>
    public void RequestBanner(){
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        // Create a standard banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }
}
