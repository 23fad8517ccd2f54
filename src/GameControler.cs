/*
 * Runs a level scene. On start it hides the win and pause panels, shows the saved score, applies
 * the saved mute setting, shows or hides the banner, and spawns the selected car for the camera to
 * follow. The button handlers pause or resume through Time.timeScale and play a click unless
 * muted. Unless ads are off, they show an ad. They then load a random level, the menu, or stay in
 * the scene. In PlayerPrefs, music equal to 1 means muted and Noads equal to 1 means no ads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GameControler : Singleton<GameControler>
{
    GameObject InstanceMap;
    public GameObject PanelgameWin;
    public GameObject PanelPause;
    public GameObject PanelLoading;
    public Text lbScoreMenu;
    public Text lbScoreWinGame;
    public int Score;
    public GameObject panelOver;
    public Camera mainCamera;
    public Transform posPlayer;
    public GameObject InitCar;
    string strNameCar = "player";

    // Start is called before the first frame update
    void Start()
    {  
        PanelgameWin.SetActive(false);
        PanelPause.SetActive(false);
        // An unset Score key reads as 0, so both branches show 0 when nothing is saved.
        if(PlayerPrefs.GetInt("Score") != 0){
            lbScoreMenu.text = string.Empty + PlayerPrefs.GetInt("Score");
        }else{
            lbScoreMenu.text = string.Empty + 0;
        }
        // A music value of 1 mutes everything by pausing the audio listener and zeroing its
        // volume.
        if(PlayerPrefs.GetInt("music")== 1)
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }else{
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
        if(PlayerPrefs.GetInt("Noads") != 1){
            GameServicesManager.Instance.Admob.ShowBanner();
        }else{
            GameServicesManager.Instance.Admob.HideBanner();
        }
        CameraSetting();
    }
    void CameraSetting(){
        // The path joins Player/, player and ShopFreeControler.sendIdPlayer; an id of 3 gives
        // Player/player3. If no such prefab exists, Resources.Load returns null and Instantiate
        // then fails.
        GameObject loadPrefabCar = Resources.Load<GameObject>("Player/"+ strNameCar + ShopFreeControler.sendIdPlayer );
        // The car takes posPlayer's position but this controller's rotation.
        InitCar = Instantiate(loadPrefabCar,posPlayer.transform.position, transform.rotation);
        mainCamera.GetComponentInChildren<Com.LuisPedroFonseca.ProCamera2D.ProCamera2D>().AddCameraTarget(InitCar.transform);
    }
    public void btnPause(){
        if(PlayerPrefs.GetInt("Noads") != 1){
            Menucontroler.countads ++;
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        // A timeScale of 0 freezes physics and scaled time until a handler sets it back to 1.
        Time.timeScale = 0;
        PanelPause.SetActive(true);
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
    }
    public void btnTryGame(){
        if(PlayerPrefs.GetInt("Noads") != 1){
            Menucontroler.countads ++;
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        // Time.timeScale is global and survives scene loads, so it is reset to 1 before the next
        // level loads.
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        PanelLoading.SetActive(true);
        // With int arguments Random.Range excludes the maximum, so this picks lv1 to lv30; the
        // same level can come up again.
        int rand = Random.Range(1,31);
        SceneManager.LoadScene("lv" + rand);
    }
    public void btnRefrestGame(){
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        PanelLoading.SetActive(true);
        if(PlayerPrefs.GetInt("Noads") != 1){
            Menucontroler.countads ++;
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        int rand = Random.Range(1,31);
        SceneManager.LoadScene("lv" + rand);
    }
    public void btnMoreGame(){
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        GameServicesManager.Instance.ShowRewardedAd();
    }
    public void btnMenu()
    {
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("Noads") != 1){
            // Here the no-ads check guards a rewarded ad rather than an interstitial, and the menu
            // loads straight after the call.
            GameServicesManager.Instance.ShowRewardedAd();
        }
        SceneManager.LoadScene("menu");
    }
    public void btnContinueGame(){
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        Time.timeScale = 1;
        // Resuming only hides the pause panel; it shows no ad and loads no scene.
        PanelPause.SetActive(false);
    }
    public void btnNextGame(){
        Time.timeScale = 1;
        if(PlayerPrefs.GetInt("music") != 1)
        {
            SoundControler.Instance.adSource.PlayOneShot(SoundControler.Instance.clipButton);
        }
        PanelLoading.SetActive(true);
        if(PlayerPrefs.GetInt("Noads") != 1){
            Menucontroler.countads ++;
            GameServicesManager.Instance.Admob.ShowInterstitial();
        }
        int rand = Random.Range(1,31);
        SceneManager.LoadScene("lv" + rand);
    }
}
