/*
 * Exercises the services behind the game. It covers the interstitial falling back to a video ad,
 * every coin pack's purchase flow and payout, singletons that outlive scene loads or reject
 * copies, and delayed callbacks under time scaling. Packs is shared by the purchase tests, so
 * index i ties together a shop button, a product id, a coin amount and a no-ads flag.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : GameTest
{
    /// <summary>
    /// Order matters: entry i must match the i-th pack button and the i-th entries of the payout
    /// arrays in the purchase test.
    /// </summary>
    static readonly string[] Packs =
    {
        Purchaser.PRODUCT_1_COIN_NOADS, Purchaser.PRODUCT_2_COIN_Pack5k, Purchaser.PRODUCT_3_COIN_Pack12K, Purchaser.PRODUCT_4_COIN_Pack25K,
        Purchaser.PRODUCT_5_COIN_Pack50K, Purchaser.PRODUCT_6_COIN_Pack150K, Purchaser.PRODUCT_7_COIN_Pack350K, Purchaser.PRODUCT_8_COIN_PackVip1000K,
        Purchaser.PRODUCT_1_COIN_Event, Purchaser.PRODUCT_2_COIN_Event, Purchaser.PRODUCT_3_COIN_Event, Purchaser.PRODUCT_4_COIN_Event,
        Purchaser.PRODUCT_5_COIN_Event, Purchaser.PRODUCT_6_COIN_Event, Purchaser.PRODUCT_7_COIN_Event, Purchaser.PRODUCT_8_COIN_Event,
        Purchaser.PRODUCT_5_COIN_SaleOFF
    };

    [Fact]
    public void InterstitialShowsWhenLoadedElseAVideoAndAFreshOne()
    {
        AdmobManager admob = GameServicesManager.Instance.Admob;
        bool closed = false;
        ClearLog();
        // The first call finds an interstitial loaded, shows it and runs the close callback. The
        // second finds none, plays a video instead and loads a fresh one, which the third call
        // then shows.
        admob.ShowInterstitial(() => closed = true);
        Assert.True(closed);
        Assert.Contains("Interstitial shown", Log());
        ClearLog();
        admob.ShowInterstitial();
        Assert.DoesNotContain("Interstitial shown", Log());
        Assert.Contains("Unity Ads video shown", Log());
        admob.ShowInterstitial();
        Assert.Contains("Interstitial shown", Log());
        GameServicesManager.Instance.ShowRewardedAd();
        Assert.Contains("Unity Ads video shown rewardedVideo", Log());
        admob.HideBanner();
        Assert.Contains("Banner hidden", Log());
    }

    [Fact]
    public void EachPackButtonBuysItsOwnProductAndTheStoreDeclines()
    {
        for (int i = 0; i < Packs.Length; i++)
        {
            ClearLog();
            // The store declines every attempt with PaymentDeclined and restore is unsupported, so
            // afterwards neither coins nor the Noads flag may have been granted.
            Run("_OnClick " + i);
            Assert.Contains("Purchasing product asychronously: '" + Packs[i] + "'", Log());
            Assert.Contains("Product: '" + Packs[i] + "', PurchaseFailureReason: PaymentDeclined", Log());
        }
        Run("RestorePurchases");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", Log());
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(0, PlayerPrefs.GetInt("Noads"));
    }

    [Fact]
    public void ACompletedPurchasePaysThePacksCoinsAndRemovesAdsWhereItSays()
    {
        // These arrays run parallel to Packs. Index 3 (Pack25K) pays 25000 and removes ads, its
        // event counterpart at index 11 pays 25000 without removing ads, and both VIP entries pay
        // 999999.
        int[] coins = { 0, 5000, 12000, 25000, 50000, 150000, 350000, 999999, 0, 5000, 12000, 25000, 50000, 150000, 350000, 999999, 50000 };
        int[] noads = { 1, 0, 0, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 };
        for (int i = 0; i < Packs.Length; i++)
        {
            // Wiping prefs before each pack makes every balance reflect one purchase only.
            PlayerPrefs.DeleteAll();
            Product product = new Product(new ProductDefinition(Packs[i], ProductType.Consumable));
            Assert.Equal(PurchaseProcessingResult.Complete, Purchaser.Instance.ProcessPurchase(new PurchaseEventArgs(product)));
            Assert.Equal(coins[i], PlayerPrefs.GetInt("Coin"));
            Assert.Equal(noads[i], PlayerPrefs.GetInt("Noads"));
            // The button at the same index must advertise the amount actually paid.
            Assert.Equal(coins[i], InAppManager.Instance.buttons[i].CoinGet);
        }
        // No ClearLog runs inside the loop, so the events from the index 3 purchase are still in
        // the log.
        Assert.Contains("Firebase event user_purchase: item = User Buy 25000 Coins and remove ads 2.99$", Log());
        Assert.Contains("Firebase event buy_25000_coins", Log());
    }

    [Fact]
    public void SoundManagerSurvivesSceneLoadsAndACopyRemovesItself()
    {
        SoundManager first = SoundManager.Instance;
        Run("btnSurvivalRacingGame");
        Assert.True(first != null);
        // A second SoundManager removes itself as soon as it is added, so copy compares equal to
        // null by Unity's destroyed-object equality while Instance keeps the first.
        SoundManager copy = new GameObject("SoundManager").AddComponent<SoundManager>();
        Assert.True(copy == null);
        Assert.Same(first, SoundManager.Instance);
    }

    [Fact]
    public void ScheduleRunsAfterTheDelayInScaledTimeOnly()
    {
        bool ran = false;
        // The action is due after 0.5 s of scaled time. After 0.4 s, one second at timeScale 0
        // adds nothing, and 0.2 s more reaches 0.6, past the delay.
        TaskUtil.Schedule(Find<Menucontroler>(), () => ran = true, 0.5f);
        Run("wait 0.4");
        Time.timeScale = 0;
        Run("wait 1");
        Assert.False(ran);
        Time.timeScale = 1;
        Run("wait 0.2");
        Assert.True(ran);
    }

    [Fact]
    public void SingletonsFindTheSceneObjectAndTheKeptOneStaysFirst()
    {
        Run("btnSurvivalRacingGame", "btnPlay");
        GameControler first = GameControler.Instance;
        // Retrying loads the level again, so Instance must refer to the new scene's GameControler
        // rather than the earlier one.
        Run("btnTryGame");
        Assert.NotSame(first, GameControler.Instance);
        Assert.Same(Find<GameControler>(), GameControler.Instance);
        GameServicesManager kept = GameServicesManager.Instance;
        // As with SoundManager, the copy's object is removed and the kept instance stays
        // registered and alive.
        GameObject copy = new GameObject("GameServicesManager");
        copy.AddComponent<GameServicesManager>();
        Assert.True(copy == null);
        Assert.Same(kept, GameServicesManager.Instance);
        Assert.True(kept != null);
    }
}
