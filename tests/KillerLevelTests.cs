/*
 * Checks killer-mode and racing-bonus levels: hits, kills, pickups, bombs, gunfire, deaths, pause
 * buttons and the x2 coin reward, read back from labels, saved Coin and Scorekill, live object
 * counts and the log. Level reaches either kind of level with car 1.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class KillerLevelTests : GameTest
{
    /// <summary>
    /// A killer level also picks map 2, which btnTryGame later reloads as map2; a racing bonus
    /// level needs no map.
    /// </summary>
    static GameControlerKiller Level(bool race = false)
    {
        Run(race ? "btnRacingBonus" : "btnKillerMode", "btnSelectCar 1");
        if (!race)
        {
            Run("btnSelectMap 2");
        }
        return Find<GameControlerKiller>();
    }

    static void HitEnemyTenTimes()
    {
        for (int i = 0; i < 10; i++)
        {
            Run("hit enemy Player");
        }
    }

    [Fact]
    public void KillCollectAndReachTheFlagForTheWinBonus()
    {
        GameControlerKiller game = Level();
        Assert.Equal("playervip1(Clone)", game.InitCar.name);
        Assert.Contains(game.InitCar.transform, game.mainCamera.GetComponent<ProCamera2D>().CameraTargets);
        HitEnemyTenTimes();
        // Ten hits leave two enemies, matching the single kill that lbKill shows after the win.
        Assert.Equal(2, Object.FindObjectsOfType<StickmanEnermies>().Length);
        ClearLog();
        Run("hold gas 10");
        Assert.Single(Log().Split('\n'), line => line == "Sound clipGas");
        Run("hit car coin", "hit car flag", "wait 2");
        Assert.True(game.PanelgameWin.activeSelf);
        Assert.Equal("10", game.lbHitBody.text);
        Assert.Equal("1", game.lbKill.text);
        Assert.Equal("2", game.lbCoinCollect.text);
        Assert.Equal("113", game.lbCoinBonus.text);
        // Of the 128 coins, 5 come from the ten hits, 10 from the coin pickup and 113 from the win
        // bonus in lbCoinBonus.
        Assert.Equal(5 + 10 + 113, PlayerPrefs.GetInt("Coin"));
        // Ten hits give 60 Scorekill, as the next test checks, and a win adds 50 + 1, as in the
        // bonus-level test.
        Assert.Equal(10 * 5 + 10 + 50 + 1, PlayerPrefs.GetInt("Scorekill"));
    }

    [Fact]
    public void KillingHitPaysCoinsOutsideBonusLevelsOnly()
    {
        GameControlerKiller game = Level();
        HitEnemyTenTimes();
        Assert.Equal(60, PlayerPrefs.GetInt("Scorekill"));
        Assert.Equal(5, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("5", game.lbCoinsMenu.text);
        Run("btnMenu");
        // Saved values survive the scene change, so the second ten hits raise Scorekill from 60 to
        // 120 while the bonus level leaves Coin at 5.
        Level(true);
        HitEnemyTenTimes();
        Assert.Equal(120, PlayerPrefs.GetInt("Scorekill"));
        Assert.Equal(5, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void BonusLevelWinPaysKillsAndCoinsOnly()
    {
        GameControlerKiller game = Level(true);
        HitEnemyTenTimes();
        Run("hit car coin1", "hit car flag", "wait 2");
        Assert.Equal("2", game.lbCoinBonus.text);
        // The 5 is the coin1 pickup, since hits pay no coins in a bonus level, and the 2 is the
        // win bonus.
        Assert.Equal(5 + 2, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(60 + 50 + 1, PlayerPrefs.GetInt("Scorekill"));
    }

    [Fact]
    public void GunFiresEveryCountFrameUntilAPitKillsTheRider()
    {
        GameControlerKiller game = Level();
        // No bullet by 1.9 s but one by 2.1 s puts the first shot between them; 0.8 s later that
        // bullet is gone.
        Run("wait 1.9");
        Assert.Empty(Object.FindObjectsOfType<BulletControler>());
        Run("wait 0.2");
        Assert.Single(Object.FindObjectsOfType<BulletControler>());
        Assert.Contains("Sound clipFire", Log());
        Run("wait 0.8");
        Assert.Empty(Object.FindObjectsOfType<BulletControler>());
        Run("hit car holedie", "wait 3");
        Assert.True(headhuman.isPlayerDie);
        Assert.True(game.panelOver.activeSelf);
        // No bullet appears after the death, although the next test shows a new one within each 2
        // s wait otherwise.
        Assert.Empty(Object.FindObjectsOfType<BulletControler>());
        Run("btnMenu");
        game = Level(true);
        Run("hit car holedie", "wait 1.1");
        Assert.True(game.panelOver.activeSelf);
    }

    [Fact]
    public void BulletsBreakBoxesStonesOnlyWithIsDesTroyAndBlowBombs()
    {
        Level();
        Run("wait 2.1", "hit bullet stone");
        // The level's one stone survives a bullet without isDesTroy, while the bullet itself is
        // destroyed.
        Assert.Equal(1, Tagged("stone"));
        Assert.Empty(Object.FindObjectsOfType<BulletControler>());
        Run("wait 2", "hit bullet box");
        Assert.Equal(0, Tagged("box"));
        Run("wait 2");
        // Find returns the bullet fired during the last wait; setting the flag lets it break the
        // stone.
        Find<BulletControler>().isDesTroy = true;
        Run("hit bullet stone");
        Assert.Equal(0, Tagged("stone"));
        Run("wait 2", "hit bullet bomb");
        Assert.Equal(0, Tagged("bomb"));
        Assert.Contains("Sound clipBomb", Log());
        Assert.Empty(Object.FindObjectsOfType<BulletControler>());
    }

    [Fact]
    public void EnemiesLoseTheGunsDamageWhenShotAndDieInPits()
    {
        Level();
        Run("wait 2.1", "hit enemy bullet1");
        // Enemy health starts at 100 and one bullet takes exactly the gun's damage.
        Assert.Equal(100 - Find<GunControler>().damage, Find<StickmanEnermies>().health);
        Assert.Equal(1, StickmanEnermies.CountHit);
        Assert.Empty(Object.FindObjectsOfType<BulletControler>());
        Run("hit enemy holedie");
        Assert.Equal(2, Object.FindObjectsOfType<StickmanEnermies>().Length);
    }

    [Fact]
    public void CoinsAddTenAndFive()
    {
        GameControlerKiller game = Level();
        Run("hit car coin", "hit car coin1");
        Assert.Equal(15, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("15", game.lbCoinsMenu.text);
        // Two pickups count 3: coin counts 2, as lbCoinCollect showed in the first test, and coin1
        // counts 1.
        Assert.Equal(3, Find<PlayerControler2>().coinsCount);
        Assert.Equal(0, Tagged("coin"));
    }

    [Fact]
    public void EachBombCostsTwentyBloodAndTheFifthKills()
    {
        GameControlerKiller game = Level();
        PlayerControler2 player = Find<PlayerControler2>();
        for (int i = 0; i < 4; i++)
        {
            Run("hit car bomb");
        }
        // Four bombs at 20 each leave 20 blood, so the player starts at 100 and the fifth reaches
        // 0.
        Assert.Equal(20, player.bloodPlayer);
        Assert.False(headhuman.isPlayerDie);
        Run("hit car bomb", "wait 1.1");
        Assert.Equal(0, player.bloodPlayer);
        Assert.True(headhuman.isPlayerDie);
        Assert.True(game.panelOver.activeSelf);
    }

    [Fact]
    public void HeadEndsTheRunAndStopsTimeOnlyInARace()
    {
        GameControlerKiller game = Level();
        Run("hit head stone", "wait 1.1");
        Assert.True(game.panelOver.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Run("btnMenu");
        game = Level(true);
        Run("hit head stone", "wait 1.1");
        Assert.True(game.panelOver.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ANewKillerLevelStartsItsCountsAfresh()
    {
        // The run opens with a free-level death, so whatever that leaves behind is in place when
        // the killer level begins.
        Run("btnSurvivalRacingGame", "btnPlay", "hit head ground", "wait 1.1", "btnMenu");
        Level();
        Run("hit enemy Player", "wait 2.1");
        Assert.Single(Object.FindObjectsOfType<BulletControler>());
        Run("btnNextGame", "btnSelectMap 2", "hit car flag", "wait 2");
        // The first killer run's hit and shot do not carry over: the next win shows 0 hits and the
        // plain 100 bonus seen in the x2 test.
        Assert.Equal("0", Find<GameControlerKiller>().lbHitBody.text);
        Assert.Equal("100", Find<GameControlerKiller>().lbCoinBonus.text);
    }

    [Fact]
    public void PauseContinueRetryRefreshNextMoreAndMenu()
    {
        GameControlerKiller game = Level();
        PauseAndContinue(game.PanelPause);
        Run("btnPause", "btnTryGame");
        // Retry reloads the selected map 2; refresh then goes to a race scene, and next from there
        // opens level select.
        Assert.Equal("map2", Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(game, Find<GameControlerKiller>());
        Run("btnRefrestGame");
        Assert.StartsWith("race", Scene);
        Run("btnNextGame");
        Assert.Equal("levelselect", Scene);
        Run("btnSelectMap 3", "btnMoreGame");
        Assert.Contains("Unity Ads video shown rewardedVideo", Log());
        Run("btnMenu");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void X2CoinRewardPaysTheBonusOnceMore()
    {
        GameControlerKiller game = Level();
        Run("hit car flag", "wait 2");
        // A win with no hits or pickups pays exactly the 100 bonus; the x2 reward adds the same
        // 100 again.
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
        Run("btnX2CoinReward");
        Assert.Equal(200, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("200", game.lbCoinX2.text);
        Assert.Equal("200", game.lbCoinsMenu.text);
        Assert.False(game.ButtonX2Coin.activeSelf);
        Assert.True(game.panelRewardX2Coin.activeSelf);
        Run("ClosePanelRewardx2Coin");
        Assert.False(game.panelRewardX2Coin.activeSelf);
    }
}
