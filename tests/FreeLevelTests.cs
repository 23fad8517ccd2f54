/*
 * Drives a free level through text commands sent to the game host, then checks live objects,
 * labels, saved values and the captured console log. Each test reaches the level with Level and
 * then chains holds, hits, waits and button presses, so every command's frames must have run
 * before the asserts that follow it.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using Xunit;

public class FreeLevelTests : GameTest
{
    static GameControler Level()
    {
        // Clicks through the menu buttons into a free level; Find then gives the first live,
        // active controller.
        Run("btnSurvivalRacingGame", "ButtonNeck", "btnPlay");
        return Find<GameControler>();
    }

    [Fact]
    public void ChosenCarSpawnsIsFollowedAndWinsAtTheFlag()
    {
        GameControler game = Level();
        // The stub names a copy after its prefab plus "(Clone)", so this shows the player1 prefab
        // was spawned.
        Assert.Equal("player1(Clone)", game.InitCar.name);
        Assert.Contains(game.InitCar.transform, game.mainCamera.GetComponent<ProCamera2D>().CameraTargets);
        Run("hold gas 30", "hit car flag", "wait 2");
        Assert.True(game.PanelgameWin.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Score"));
        Assert.Equal("1", game.lbScoreMenu.text);
        Assert.Equal("1", game.lbScoreWinGame.text);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Score Score reported: True", Log());
    }

    [Fact]
    public void MotorsRampWhileHeldAndCoastOnRelease()
    {
        Level();
        PlayerControler player = Find<PlayerControler>();
        ClearLog();
        Run("hold gas 10");
        // Holding gas for 10 logs the gas sound exactly once, not once per frame held.
        Assert.Single(Log().Split('\n'), line => line == "Sound clipGas");
        Assert.Equal(2010, player.frontWneel.motor.motorSpeed);
        Assert.Equal(600000, player.backWheel.motor.maxMotorTorque);
        Assert.True(SoundControler.Instance.SoundGas.isPlaying);
        Run("wait 0.1");
        // After the release and a short wait the motors coast: speed falls to 0 and torque drops
        // from 600000 to 10000.
        Assert.Equal(0, player.backWheel.motor.motorSpeed);
        Assert.Equal(10000, player.backWheel.motor.maxMotorTorque);
        Assert.False(SoundControler.Instance.SoundGas.isPlaying);
        Run("hold RightArrow 5");
        // Speeds grow with the hold count: gas held 10 gave 2010, and RightArrow held 5 gives
        // -2005 on the back wheel.
        Assert.Equal(-2005, player.backWheel.motor.motorSpeed);
    }

    [Fact]
    public void HitSoundsFollowTheTagUnlessMuted()
    {
        Level();
        Run("hit car box", "hit car bulk", "hit car car", "hit car house", "hit car stone");
        foreach (string clip in new[] { "clipBox", "clipBulk", "clipCarHit", "clipContainer", "clipStone" })
        {
            Assert.Contains("Sound " + clip, Log());
        }
        PlayerPrefs.SetInt("music", 1);
        ClearLog();
        Run("hit car box");
        Assert.DoesNotContain("Sound", Log());
    }

    [Fact]
    public void HeadOnAnObstacleShowsGameOverASecondLater()
    {
        GameControler game = Level();
        Run("hit head ground");
        Assert.True(headhuman.isPlayerDie);
        Assert.False(game.panelOver.activeSelf);
        // 1.1 s leaves margin past the one-second delay, which at 1/64 s a frame is 64 frames.
        Run("wait 1.1");
        Assert.True(game.panelOver.activeSelf);
    }

    [Fact]
    public void PauseContinueRetryNextMoreAndMenu()
    {
        GameControler game = Level();
        PauseAndContinue(game.PanelPause);
        Run("btnMoreGame");
        Assert.Contains("Unity Ads video shown rewardedVideo", Log());
        foreach (string button in new[] { "btnTryGame", "btnRefrestGame", "btnNextGame" })
        {
            Run("btnPause", button);
            Assert.Equal(1, Time.timeScale);
            Assert.StartsWith("lv", Scene);
            Assert.NotSame(game, Find<GameControler>());
            game = Find<GameControler>();
        }
        Run("btnMenu");
        Assert.Equal("menu", Scene);
    }

    [Fact]
    public void FinishLogsTheWinAtTheFlagOnly()
    {
        Level();
        Run("hit car box");
        Assert.DoesNotContain("Game Win", Log());
        Run("hit car flag");
        Assert.Contains("Game Win", Log());
    }
}
