/*
 * Shop button: Setup stores a coin amount, a price, the owning manager and a slot index, and a
 * click passes only that index to the manager's ClickGetCoin.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class ButtonGetCoinInApp : MonoBehaviour
{
    public int CoinGet;
    public float price;
    public Button btnGetCoin;
    InAppManager inAppMan;
    int index;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void Setup(int coin,float priceTemp,InAppManager manager,int i)
    {
        index = i;   
        inAppMan = manager;
        CoinGet = coin;
        price = priceTemp;
    }
    /// <summary>
    /// Setup must run first, or inAppMan is still null here.
    /// </summary>
    public void _OnClick()
    {
        inAppMan.ClickGetCoin(index);
    }
}
