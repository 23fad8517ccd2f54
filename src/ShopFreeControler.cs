/*
 * Runs the free car picker. Start shows or hides the banner ad by the "Noads" setting, reads the
 * saved car id from "saveplayer", and spawns the prefab "PlayerFree/playerfree" plus that id at
 * posCar as a preview. The next and previous buttons destroy the preview and cycle id from 0 to
 * isMaKID with wrap-around. btnPlay saves the id, copies it to the static sendIdPlayer and loads a
 * random level scene.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopFreeControler : MonoBehaviour
{
    public static int sendIdMap;
    public int id;
    public Transform posCar;
    public GameObject InitCar;
    public Text txtNamePlayer;
   public static int sendIdPlayer;
    [SerializeField]
    int isMaKID = 5;
    string strNameCar = "playerfree";   
    void Start ()
    {
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            GameServicesManager.Instance.Admob.ShowBanner();
        }
        else
        {
            GameServicesManager.Instance.Admob.HideBanner();
        }
        // GetInt returns 0 for an unset key, so a first run starts on car 0; both branches load
        // the preview the same way.
        if (PlayerPrefs.GetInt("saveplayer")==0)
        {
           id = 0;
            GameObject viewCar = Resources.Load<GameObject>("PlayerFree/" + strNameCar + id);
            InitCar = Instantiate(viewCar, posCar.transform.position, transform.transform.rotation);

        }
        else
        {
            id = PlayerPrefs.GetInt("saveplayer");
            GameObject viewCar = Resources.Load<GameObject>("PlayerFree/" + strNameCar + id);
            InitCar = Instantiate(viewCar, posCar.transform.position, transform.transform.rotation);
        }
        InforPlayer();
	}
	void InforPlayer()
    {
        // Ids 0 to 11 have their own names. Any other id, including a saved one above 11, shows
        // "Monster Truck".
        switch(id)
        {
            case 0://Bike Mini
                txtNamePlayer.text = "Bike Mini";
                break;
            case 1://Super Moto
                txtNamePlayer.text = "Super Moto";
                break;
            case 2://Mini Audi
                txtNamePlayer.text = "Mini Audi";
                break;
            case 3://Gold Car
                txtNamePlayer.text = "Gold Car";
                break;
            case 4://Buby Jenis
                txtNamePlayer.text = "Buby Jenis";
                break;
            case 5://Tractor Train
                txtNamePlayer.text = "Tractor Train";
                break;
            case 6://Bullet Rocket
                txtNamePlayer.text = "Bullet Rocket";
                break;
            case 7://Bomb Robot
                txtNamePlayer.text = "Bomb Robot";
                break;
            case 8://Speed SHK100
                txtNamePlayer.text = "Speed SHK100";
                break;
            case 9://Head Dragon
                txtNamePlayer.text = "Head Dragon";
                break;
            case 10://BingBong 1190
                txtNamePlayer.text = "BingBong 1190";
                break;
            case 11://Army 8982
                txtNamePlayer.text = "Army 8982";
                break;
            default://Monster Truck
                txtNamePlayer.text = "Monster Truck";
                break;
        }
    }
    public void btnPlay()
    {
        // Saving before the scene load lets Start show this car the next time the shop opens.
        PlayerPrefs.SetInt("saveplayer", id);
        sendIdPlayer = id;
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            Menucontroler.countads = Menucontroler.countads + 1;
            GameServicesManager.Instance.Admob.ShowInterstitial(null);
        }
        // Integer Random.Range excludes its upper bound, so the scene is one of "lv1" to "lv30".
        int randomMapId = Random.Range(1, 31);
        SceneManager.LoadScene("lv" + randomMapId);
    }
    public void btnBackMenu()
    {
        if (PlayerPrefs.GetInt("Noads") != 1)
        {
            Menucontroler.countads = Menucontroler.countads + 1;
            GameServicesManager.Instance.Admob.ShowInterstitial(null);
        }
        SceneManager.LoadScene("menu");
    }
    public void ButtonVideoAds()
    {
        GameServicesManager.Instance.ShowRewardedAd();
    }
    public void ButtonRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    public void ButtonNeck()
    {
        // The old preview is destroyed at once so only one car model sits at posCar.
        DestroyImmediate(InitCar, true);
        if (id >= 0)
        {
            id = id + 1;

            // Wraps forward: with isMaKID at 5, id 5 becomes 6 and then 0.
            if (id > isMaKID)
            {
                id = 0;
            }
            GameObject viewCar = Resources.Load<GameObject>("PlayerFree/" + strNameCar + id);
            InitCar = Instantiate(viewCar, posCar.transform.position, transform.transform.rotation);
        }
        InforPlayer();
    }

    public void ButtonPrev()
    {
        DestroyImmediate(InitCar, true);
        if (id >= 0 || id == isMaKID)
        {
            id = id - 1;

            // Wraps backward: id 0 becomes -1 and then isMaKID.
            if (id < 0)
            {
                id = isMaKID;
            }
            GameObject viewCar = Resources.Load<GameObject>("PlayerFree/" + strNameCar +id);
            InitCar = Instantiate(viewCar, posCar.transform.position, transform.transform.rotation);
        }
        InforPlayer();
    }
}
