/*
 * Runs a level scene in which the player's vehicle is spawned and followed by the camera. Start
 * resets the static hit, death and player-dead state, fills the score and coin labels from
 * PlayerPrefs, and applies the saved mute and banner settings before it spawns the vehicle. The
 * public methods are UI button handlers. Pausing sets Time.timeScale to 0, and every handler that
 * loads another scene first sets it back to 1, because timeScale and the static
 * headhuman.isPlayerDie both outlive a scene load.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControlerKiller : Singleton<GameControlerKiller>
{
    GameObject InstanceMap;
    public Text lbScoreMenu;
    public Text lbScoreWinGame;
    public Text lbCoinsMenu;
    public Text lbCoinBonus;
    public Text lbKill;
    public Text lbHitBody;
    public Text lbCoinCollect;
    public Text lbCoinX2;

    public int Score;
    public int Coins;
    public int CoinBonus;
    public GameObject PanelgameWin;
    public GameObject PanelPause;
    public GameObject PanelLoading;
    public GameObject panelOver;
    public GameObject panelRewardX2Coin;
    public GameObject ButtonX2Coin;
    public Camera mainCamera;
    public Transform posPlayer;
    public GameObject InitCar;
    /// <summary>
    /// Prefix of the vehicle prefab name. CameraSetting appends ShopControler.sendIdPlayer to it,
    /// so an id of 3 loads "PlayerVip/playervip3" from Resources.
    /// </summary>
    string strNameCar = "playervip";
    public bool isBonusGame;
    private void Start()
    {
        PanelgameWin.SetActive(false);
        PanelPause.SetActive(false);
        // The hit, kill and death counts are static: a new level starts them afresh.
        StickmanEnermies.CountHit = 0;
        StickmanEnermies.CountDie = 0;
        headhuman.isPlayerDie = false;




        // PlayerPrefs.GetInt returns 0 for a missing key, so a score that was never saved and a
        // stored 0 both show "0".
        if (PlayerPrefs.GetInt("Scorekill") != 0)
        {
            lbScoreMenu.text = "" + PlayerPrefs.GetInt("Scorekill");
        }
        else
        {
            lbScoreMenu.text = "" + 0;
        }

        if (PlayerPrefs.GetInt("Coin") != 0)
        {
            lbCoinsMenu.text = "" + PlayerPrefs.GetInt("Coin");
        }
        else
        {
            lbCoinsMenu.text = "" + 0;
        }
        // A stored "music" value of 1 means sound is off. Pausing the listener and setting its
        // volume to zero together silence it.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }

        // "Noads" set to 1 hides the banner. Any other value, including the 0 returned for a
        // missing key, shows it.
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowBanner();
        }
        else
        {
            GameServicesManager.Instance.Admob.HideBanner();
        }
        CameraSetting();
    }
    void CameraSetting()
    {
        // Resources.Load returns null when no prefab has that name, and Instantiate then throws,
        // so the camera gets no target.
        GameObject player = (GameObject)Resources.Load("PlayerVip/" + strNameCar + ShopControler.sendIdPlayer);
        InitCar = Instantiate(player, posPlayer.transform.position, transform.rotation);
        // Adds the spawned vehicle as a ProCamera2D target with full horizontal and vertical
        // influence, so the camera follows it.
        mainCamera.GetComponentInChildren<ProCamera2D>().AddCameraTarget(InitCar.transform, 1f, 1f);
    }
    public void btnPause()
    {
        Menucontroler.countads++;
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        // A timeScale of 0 stops physics, scaled WaitForSeconds and any Time.deltaTime countdown,
        // such as GunControler's firing timer. They stay stopped until btnContinueGame or a scene
        // change sets it back to 1.
        Time.timeScale = 0;
        PanelPause.SetActive(true);
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
    }

    public void btnTryGame()
    {
        Menucontroler.countads++;
        Time.timeScale = 1;
        headhuman.isPlayerDie = false;
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        PanelLoading.SetActive(true);
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        // Reloads the current map by name. A LevelSelectControler.sentIdMapGame of 4 loads scene
        // "map4".
        SceneManager.LoadScene("map" + LevelSelectControler.sentIdMapGame);
    }
    public void ClosePanelRewardx2Coin()
    {
        panelRewardX2Coin.SetActive(false);
    }
    public void btnX2CoinReward()
    {
        GameServicesManager.Instance.ShowRewardedVideoGames();
    }
    public void btnRefrestGame()
    {
        Menucontroler.countads++;
        Time.timeScale = 1;
        headhuman.isPlayerDie = false;
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        PanelLoading.SetActive(true);
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        // The integer overload of Random.Range excludes its upper bound, so this picks a number
        // from 1 to 18 and loads a scene such as "race7".
        int iRandomMapgame = Random.Range(1, 19);
        SceneManager.LoadScene("race" + iRandomMapgame);
    }
    public void btnMoreGame()
    {
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        GameServicesManager.Instance.ShowRewardedAd();
    }
    /// <summary>
    /// Returns to the menu scene. Unlike the other exits, it shows a rewarded ad rather than an
    /// interstitial when ads are on.
    /// </summary>
    public void btnMenu()
    {
        Time.timeScale = 1;
        headhuman.isPlayerDie = false;
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.ShowRewardedAd();
        }
        SceneManager.LoadScene("menu");
        
    }
    /// <summary>
    /// Undoes btnPause by restoring normal time and hiding the pause panel, without reloading the
    /// scene.
    /// </summary>
    public void btnContinueGame()
    {
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        Time.timeScale = 1;
        PanelPause.SetActive(false);
        
    }
    public void btnNextGame()
    {
        Menucontroler.countads++;
        Time.timeScale = 1;
        headhuman.isPlayerDie = false;
        if (PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        PanelLoading.SetActive(true);
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        SceneManager.LoadScene("levelselect");
    }
    
}
