/*
 * Drives the main menu. Start reopens the game-mode panel when an earlier mode choice set
 * checkPanelGamemode, sets the banner from "Noads" and reports an AppLovin level event. Update
 * re-reads the "music" preference every frame to keep the listener and the volume icon in step,
 * and opens the quit panel on Escape. The mode buttons log analytics, set the static
 * checkPanelGamemode and idKillerMode, which outlive the scene load, and then load the next scene.
 */
using Newtonsoft.Json;
using E7.Introloop;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using DG.Tweening;
using UnityEngine.Networking;
using Firebase.Analytics;
using Stores;
public class Menucontroler : MonoBehaviour
{
    public Sprite volume;
    public Sprite unvolume;
    public GameObject buttonVolume;
    bool isVolume;
    /// <summary>
    /// Static counter that GameControlerKiller's button handlers increment. It keeps its value
    /// across scene loads.
    /// </summary>
    public static int countads;
    public GameObject panelQuit;
    public GameObject panelGameMode;
    public GameObject PanelCommingSoon;
    /// <summary>
    /// btnKillerMode sets this to 1 and btnRacingBonus sets it to 0 before both load "carshop", so
    /// the chosen mode carries into the next scene.
    /// </summary>
    public static int idKillerMode;
    /// <summary>
    /// Starts at its default of 0, so the panel is hidden on first launch. Any mode button sets it
    /// to 1, and returning to the menu then shows the panel at once.
    /// </summary>
    public static int checkPanelGamemode;
    void Start()
    {
        // isVolume is true while sound is off, matching a stored "music" value of 1.
        isVolume = PlayerPrefs.GetInt("music") == 1;
        if (checkPanelGamemode == 0)
        {
            panelGameMode.SetActive(false);
        }
        else
        {
            panelGameMode.SetActive(true);
        }

        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowBanner();
        }
        else
        {
            GameServicesManager.Instance.Admob.HideBanner();
        }
        panelQuit.SetActive(false);

        DortalorCodeTrackingApplovin();


    }
    /// <summary>
    /// The SDK key is set before InitializeSdk. Callbacks are then routed to this GameObject by its
    /// name, and a "level" event is tracked with level_id "MenuGame".
    /// </summary>
    public void DortalorCodeTrackingApplovin()
    {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");

        AppLovin.InitializeSdk();

        AppLovin.SetUnityAdListener(gameObject.name);

        Dictionary<string, string> AppLovinDicLevel = new Dictionary<string, string>();

        AppLovinDicLevel.Add("level_id", "MenuGame");
        AppLovin.TrackEvent("level", AppLovinDicLevel);
    }

    // Update is called once per frame
    void Update()
    {

        if (PlayerPrefs.GetInt("music") == 1)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
            buttonVolume.GetComponent<Image>().sprite = unvolume;
        }
        else
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
            buttonVolume.GetComponent<Image>().sprite = volume;
        }
        // GetKeyDown is true only in the frame the key goes down, so holding it does not reopen the panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            panelQuit.SetActive(true);
        }
    }
    public void btnPlay()
    {
        panelGameMode.SetActive(true);
    }
    public void btnSurvivalRacingGame()
    {
        FirebaseAnalyticController.Instance.UserPlayGameMode("User thích chơi Modune Random Map Game");
        FirebaseAnalytics.LogEvent("modun_random_map", "play random map", 1);
        checkPanelGamemode = 1;
        SceneManager.LoadScene("seleclvehice");
    }
    public void btnKillerMode()
    {
        FirebaseAnalyticController.Instance.UserPlayGameMode("User thích chơi Modune Killer Mode VIP");
        FirebaseAnalytics.LogEvent("modun_killer_mode", "play killer mode", 1);
        checkPanelGamemode = 1;
        idKillerMode = 1;
        SceneManager.LoadScene("carshop");
    }
    public void btnRacingBonus()
    {
        FirebaseAnalyticController.Instance.UserPlayGameMode("User thích chơi Modune Racing Bonus");
        FirebaseAnalytics.LogEvent("modun_racing_bonus", "play racing bonus", 1);
        checkPanelGamemode = 1;
        idKillerMode = 0;
        SceneManager.LoadScene("carshop");
    }
    public void btnBackHideGameMode()
    {
        panelGameMode.SetActive(false);
    }
    public void closeComingSoon()
    {
        PanelCommingSoon.SetActive(false);
    }
    /// <summary>
    /// Flips isVolume and stores the new state in "music". It then re-applies the listener and icon
    /// from the stored value, the same way Update does.
    /// </summary>
    public void btnVolume()
    {
        if (!isVolume)
        {
            isVolume = true;
            AudioListener.pause = true;
            AudioListener.volume = 0;
            buttonVolume.GetComponent<Image>().sprite = unvolume;
            PlayerPrefs.SetInt("music", 1);

        }
        else
        {
            isVolume = false;
            AudioListener.pause = false;
            AudioListener.volume = 1;
            buttonVolume.GetComponent<Image>().sprite = volume;
            PlayerPrefs.SetInt("music", 0);
        }
        if (PlayerPrefs.GetInt("music") == 1)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
            buttonVolume.GetComponent<Image>().sprite = unvolume;
        }
        else
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
            buttonVolume.GetComponent<Image>().sprite = volume;
        }
    }

    public void btnLeaderBoard()
    {
        AllInOne.Instance._OnShowLB();
    }
    public void btnRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    public void btnQuit()
    {
        panelQuit.SetActive(true);
    }
    /// <summary>
    /// Opens the store page for this app's own identifier, then quits. btnNo quits without opening
    /// it.
    /// </summary>
    public void btnYes()
    {
        btnRate();
        Application.Quit();
    }
    public void btnNo()
    {
        Application.Quit();
    }
    public void btnCloseQuit()
    {
        panelQuit.SetActive(false);
    }
}
