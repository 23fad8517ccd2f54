/*
 * Prices the coin packs and pays them out: the parallel coins and prices tables, indexed 0 to 16,
 * give each shop button its amount and price in Start, ClickGetCoin maps a pack index to its
 * Purchaser buy method, and AddCoin adds that index's coins to the saved Coin. Instance is set in
 * Awake, so other scripts should read it only after that.
 */
using UnityEngine;

/// <summary>
/// The coin packs in Purchaser's order: their coins and prices, the shop buttons and the coins paid out.
/// </summary>
public class InAppManager : MonoBehaviour
{
    public static InAppManager Instance;
    public ButtonGetCoinInApp[] buttons;
    // 0 no ads, 1-7 coin packs, 8-15 the event twins of 0-7, 16 the sale pack.
    int[] coins = { 0, 5000, 12000, 25000, 50000, 150000, 350000, 999999, 0, 5000, 12000, 25000, 50000, 150000, 350000, 999999, 50000 };
    /// <summary>
    /// prices[i] belongs to coins[i]; both tables keep the same 17-entry order.
    /// </summary>
    float[] prices = { 0.99f, 0.99f, 1.99f, 2.99f, 4.99f, 9.99f, 19.99f, 49.99f, 0.99f, 0.99f, 1.99f, 2.99f, 4.99f, 9.99f, 19.99f, 49.99f, 4.99f };

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Buttons are matched to packs by position, so more than 17 buttons would run past both
        // tables, and fewer leave the last packs without a button.
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].Setup(coins[i], prices[i], this, i);
        }
    }

    public void ClickGetCoin(int index)
    {
        // An index outside 0 to 16 matches no case and buys nothing.
        switch (index)
        {
            case 0: Purchaser.Instance.Buy1Coins_Noads(); break;
            case 1: Purchaser.Instance.Buy2Coins_5k(); break;
            case 2: Purchaser.Instance.Buy5Coins_12k(); break;
            case 3: Purchaser.Instance.Buy10Coins_25k(); break;
            case 4: Purchaser.Instance.Buy20Coins_50k(); break;
            case 5: Purchaser.Instance.Buy50Coins_150k(); break;
            case 6: Purchaser.Instance.Buy50Coins_350k(); break;
            case 7: Purchaser.Instance.Buy50Coins_vip(); break;
            case 8: Purchaser.Instance.Buy1Coins_Event(); break;
            case 9: Purchaser.Instance.Buy2Coins_Event(); break;
            case 10: Purchaser.Instance.Buy5Coins_Event(); break;
            case 11: Purchaser.Instance.Buy10Coins_Event(); break;
            case 12: Purchaser.Instance.Buy20Coins_Event(); break;
            case 13: Purchaser.Instance.Buy50Coins_Event(); break;
            case 14: Purchaser.Instance.Buy350Coins_Event(); break;
            case 15: Purchaser.Instance.Buy1000Coins_Event(); break;
            case 16: Purchaser.Instance.Buy5Coins_SaleOFF(); break;
        }
    }

    public void AddCoin(int index)
    {
        // Adds the pack's coins to the saved total: index 2 with 1000 saved leaves 13000, while
        // indexes 0 and 8 add nothing.
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + coins[index]);
    }
}
