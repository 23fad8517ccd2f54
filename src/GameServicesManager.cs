using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads front kept across scenes: the AdMob calls go through Admob, the rewarded videos through Unity Ads.
/// </summary>
public class GameServicesManager : DevOne.Patterns.Singleton<GameServicesManager>
{
    public AdmobManager Admob;

    public override void InitInAwake()
    {
        Admob = GetComponent<AdmobManager>();
    }

    public void ShowRewardedAd()
    {
        Admob.bigAds.ShowRewardedAd();
    }

    /// <summary>
    /// The killer mode's x2 coin button: a finished video pays the level's bonus once more.
    /// </summary>
    public void ShowRewardedVideoGames()
    {
        var options = new ShowOptions { resultCallback = HandleRewardX2Coin };
        Advertisement.Show("rewardedVideo", options);
    }

    private void HandleRewardX2Coin(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GameControlerKiller game = GameControlerKiller.Instance;
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + game.CoinBonus);
            game.lbCoinX2.text = string.Empty + game.CoinBonus * 2;
            game.lbCoinsMenu.text = PlayerPrefs.GetInt("Coin").ToString();
            game.ButtonX2Coin.SetActive(false);
            game.panelRewardX2Coin.SetActive(true);
        }
    }
}
