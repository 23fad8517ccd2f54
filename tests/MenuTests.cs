/*
 * Presses main menu buttons through Run and checks what each press leaves behind: panel states,
 * saved PlayerPrefs values, audio settings, loaded scenes, and the log lines written for ads,
 * analytics, store links and quitting. Tests read back either object state, found with Find, or
 * the text collected by Log. ClearLog is called between phases so that each later assertion sees
 * only the lines from the steps after it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuOpensWithTheModePanelOnlyAfterAModeWasPicked()
    {
        Menucontroler menu = Find<Menucontroler>();
        Assert.False(menu.panelGameMode.activeSelf);
        Assert.False(menu.panelQuit.activeSelf);
        // The menu reports its level event as soon as it is loaded, before any button is pressed.
        Assert.Contains("AppLovin event level: level_id = MenuGame", Log());
        // Going to vehicle selection and back re-enters the menu, which then opens with the mode
        // panel shown; Find is called again after the scene change instead of reusing menu.
        Run("btnSurvivalRacingGame", "btnBackMenu");
        Assert.True(Find<Menucontroler>().panelGameMode.activeSelf);
    }

    [Fact]
    public void NoadsHidesTheBannerAndSkipsTheInterstitial()
    {
        Run("btnSurvivalRacingGame");
        // Clearing here drops the lines from the first visit, so the checks see only what the
        // return to the menu produces.
        ClearLog();
        Run("btnBackMenu");
        Assert.Contains("Interstitial shown", Log());
        Assert.Contains("Banner shown", Log());
        Run("btnSurvivalRacingGame");
        // Setting Noads between the two returns makes the second return hide the banner instead of
        // showing it, and skip the interstitial.
        PlayerPrefs.SetInt("Noads", 1);
        ClearLog();
        Run("btnBackMenu");
        Assert.DoesNotContain("Interstitial shown", Log());
        Assert.DoesNotContain("Banner shown", Log());
        Assert.Contains("Banner hidden", Log());
    }

    [Fact]
    public void CoinsSurviveTheWayBackToTheMenu()
    {
        // The 500 coins set before leaving must read back unchanged after the round trip.
        PlayerPrefs.SetInt("Coin", 500);
        Run("btnSurvivalRacingGame", "btnBackMenu");
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void VolumeButtonMutesAndUnmutes()
    {
        Menucontroler menu = Find<Menucontroler>();
        // The first press mutes: music becomes 1, the listener is paused, volume drops to 0 and
        // the button shows the unvolume sprite. The second press reverses each of these.
        Run("btnVolume");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(AudioListener.pause);
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(menu.unvolume, menu.buttonVolume.GetComponent<Image>().sprite);
        Run("btnVolume");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(AudioListener.pause);
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(menu.volume, menu.buttonVolume.GetComponent<Image>().sprite);
    }

    [Fact]
    public void ModeButtonsOpenPanelsAndLoadTheirScenes()
    {
        Menucontroler menu = Find<Menucontroler>();
        Run("btnPlay");
        Assert.True(menu.panelGameMode.activeSelf);
        Run("btnBackHideGameMode");
        Assert.False(menu.panelGameMode.activeSelf);
        menu.PanelCommingSoon.SetActive(true);
        Run("closeComingSoon");
        Assert.False(menu.PanelCommingSoon.activeSelf);
        // The mode methods are called directly rather than through Run. idKillerMode is static, so
        // it holds 1 from killer mode until racing bonus sets it back to 0.
        menu.btnSurvivalRacingGame();
        Assert.Equal("seleclvehice", Scene);
        menu.btnKillerMode();
        Assert.Equal("carshop", Scene);
        Assert.Equal(1, Menucontroler.idKillerMode);
        menu.btnRacingBonus();
        Assert.Equal("carshop", Scene);
        Assert.Equal(0, Menucontroler.idKillerMode);
        // The log is never cleared in this test, so all three mode events are still present at the
        // end.
        Assert.Contains("Firebase event modun_random_map", Log());
        Assert.Contains("Firebase event modun_killer_mode", Log());
        Assert.Contains("Firebase event modun_racing_bonus", Log());
    }

    [Fact]
    public void QuitPanelRateAndQuit()
    {
        Menucontroler menu = Find<Menucontroler>();
        Run("btnQuit");
        Assert.True(menu.panelQuit.activeSelf);
        Run("btnCloseQuit");
        Assert.False(menu.panelQuit.activeSelf);
        Run("btnRate");
        // Rate opens the store page built from Application.identifier.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, Log());
        // Yes opens a URL and quits, while No only quits; clearing first keeps the earlier OpenURL
        // out of each check.
        ClearLog();
        Run("btnYes");
        Assert.Contains("OpenURL", Log());
        Assert.Contains("Application.Quit", Log());
        ClearLog();
        Run("btnNo");
        Assert.DoesNotContain("OpenURL", Log());
        Assert.Contains("Application.Quit", Log());
    }

    [Fact]
    public void HeldEscapeOpensTheQuitPanelOnlyOnce()
    {
        Menucontroler menu = Find<Menucontroler>();
        // Escape stays held for two frames. The panel, closed between them, must remain closed on
        // the second frame, so holding the key opens it only once.
        Input.SetKey(KeyCode.Escape, true);
        Engine.RunFrame();
        // Captured before btnCloseQuit, so the later assertion reflects the first frame.
        bool opened = menu.panelQuit.activeSelf;
        Run("btnCloseQuit");
        Engine.RunFrame();
        Input.SetKey(KeyCode.Escape, false);
        Assert.True(opened);
        Assert.False(menu.panelQuit.activeSelf);
    }

    [Fact]
    public void LeaderboardsShowTheScoresThatAWinSubmits()
    {
        // A win submits Score plus one (100000 becomes 100001) to the best users board, while the
        // killer board receives Scorekill unchanged at 200000.
        PlayerPrefs.SetInt("Score", 100000);
        PlayerPrefs.SetInt("Scorekill", 200000);
        Run("btnSurvivalRacingGame", "btnPlay", "hit car flag", "wait 2", "btnMenu", "btnLeaderBoard");
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_best_users + ": 100001", Log());
        Assert.Contains("Leaderboard " + GPGSIds.leaderboard_killer_mode + ": 200000", Log());
    }
}
