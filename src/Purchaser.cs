using Firebase.Analytics;
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using UnityEngine.UI;
/// <summary>
/// Unity IAP listener. It registers the store products, starts purchases and grants packs when the
/// store reports them.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{

    public static Purchaser Instance;
    /// <summary>
    /// Store product IDs. Each must match the store listing exactly, since lookups and the checks
    /// in ProcessPurchase are ordinal and case-sensitive.
    /// </summary>
    public static string PRODUCT_1_COIN_NOADS = "packnoads";
    public static string PRODUCT_2_COIN_Pack5k = "packet5k";
    public static string PRODUCT_3_COIN_Pack12K = "packet12k";
    public static string PRODUCT_4_COIN_Pack25K = "packet25k";
    public static string PRODUCT_5_COIN_Pack50K = "packet50k";
    public static string PRODUCT_6_COIN_Pack150K = "packet150k";
    public static string PRODUCT_7_COIN_Pack350K = "packet350k";
    public static string PRODUCT_8_COIN_PackVip1000K = "packetvip";
    public static string PRODUCT_1_COIN_Event = "eventpacknoads";
    public static string PRODUCT_2_COIN_Event = "evnetpacket5k";
    public static string PRODUCT_3_COIN_Event = "eventpacket12k";
    public static string PRODUCT_4_COIN_Event = "eventpacket25k";
    public static string PRODUCT_5_COIN_Event = "eventpacket50k";
    public static string PRODUCT_6_COIN_Event = "eventpacket150k";
    public static string PRODUCT_7_COIN_Event = "eventpacket350k";
    public static string PRODUCT_8_COIN_Event = "eventpacketvip";
    public static string PRODUCT_5_COIN_SaleOFF = "packetsale";



    // Unity IAP objects 
    private static IStoreController m_StoreController;
    /// <summary>
    /// Static, so the store connection outlives this object; a later Purchaser skips
    /// InitializePurchasing once it is set.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
        // The first Purchaser to start becomes Instance. Later ones still run Start but are not
        // published.
        if(Instance == null)
        {
            Instance = this;
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Registration order matches the AddCoin index used in ProcessPurchase: packnoads is 0,
        // packetvip 7, event packs 8 to 15, packetsale 16.
        builder.AddProduct(PRODUCT_1_COIN_NOADS, ProductType.Consumable);
        builder.AddProduct(PRODUCT_2_COIN_Pack5k, ProductType.Consumable);
        builder.AddProduct(PRODUCT_3_COIN_Pack12K, ProductType.Consumable);
        builder.AddProduct(PRODUCT_4_COIN_Pack25K, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5_COIN_Pack50K, ProductType.Consumable);
        builder.AddProduct(PRODUCT_6_COIN_Pack150K, ProductType.Consumable);
        builder.AddProduct(PRODUCT_7_COIN_Pack350K, ProductType.Consumable);
        builder.AddProduct(PRODUCT_8_COIN_PackVip1000K, ProductType.Consumable);

        //Event item



        builder.AddProduct(PRODUCT_1_COIN_Event, ProductType.NonConsumable);
        // The event no-ads pack above is NonConsumable, so the store keeps its ownership and a
        // restore can deliver it to ProcessPurchase again. Every other product is consumable.
        builder.AddProduct(PRODUCT_2_COIN_Event, ProductType.Consumable);
        builder.AddProduct(PRODUCT_3_COIN_Event, ProductType.Consumable);
        builder.AddProduct(PRODUCT_4_COIN_Event, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5_COIN_Event, ProductType.Consumable);
        builder.AddProduct(PRODUCT_6_COIN_Event, ProductType.Consumable);
        builder.AddProduct(PRODUCT_7_COIN_Event, ProductType.Consumable);
        builder.AddProduct(PRODUCT_8_COIN_Event, ProductType.Consumable);



        //Sale item
        builder.AddProduct(PRODUCT_5_COIN_SaleOFF, ProductType.Consumable);






        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are set together in OnInitialized. Until then every buy or restore only logs
    /// and returns.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void Buy1Coins_Noads()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_1_COIN_NOADS);
    }
    public void Buy2Coins_5k()
    {
        BuyProductID(PRODUCT_2_COIN_Pack5k);
    }
    public void Buy5Coins_12k()
    {
        BuyProductID(PRODUCT_3_COIN_Pack12K);
    }


    public void Buy10Coins_25k()
    {
        BuyProductID(PRODUCT_4_COIN_Pack25K);
    }
    public void Buy20Coins_50k()
    {
        BuyProductID(PRODUCT_5_COIN_Pack50K);
    }

    public void Buy50Coins_150k()
    {
        BuyProductID(PRODUCT_6_COIN_Pack150K);
    }

    public void Buy50Coins_350k()
    {
        BuyProductID(PRODUCT_7_COIN_Pack350K);
    }

    public void Buy50Coins_vip()
    {
        BuyProductID(PRODUCT_8_COIN_PackVip1000K);
    }

    public void Buy1Coins_Event()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(PRODUCT_1_COIN_Event);
    }
    public void Buy2Coins_Event()
    {
        BuyProductID(PRODUCT_2_COIN_Event);
    }
    public void Buy5Coins_Event()
    {
        BuyProductID(PRODUCT_3_COIN_Event);
    }


    public void Buy10Coins_Event()
    {
        BuyProductID(PRODUCT_4_COIN_Event);
    }
    public void Buy20Coins_Event()
    {
        BuyProductID(PRODUCT_5_COIN_Event);
    }

    public void Buy50Coins_Event()
    {
        BuyProductID(PRODUCT_6_COIN_Event);
    }

    public void Buy350Coins_Event()
    {
        BuyProductID(PRODUCT_7_COIN_Event);
    }

    public void Buy1000Coins_Event()
    {
        BuyProductID(PRODUCT_8_COIN_Event);
    }

    public void Buy5Coins_SaleOFF()
    {
        BuyProductID(PRODUCT_5_COIN_SaleOFF);
    }

    /// <summary>
    /// All Buy methods come through here. A failure only logs, so callers get nothing back and must
    /// rely on ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Both references stay null, so IsInitialized stays false until InitializePurchasing is called
    /// again and succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    private static System.Action<bool> asr;
    /// <summary>
    /// Called for each completed purchase and for restored transactions. The checks are separate
    /// ifs, but the IDs are distinct, so at most one branch runs. An unknown ID grants nothing yet
    /// is still reported Complete.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        //Item mua 0.99$
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1_COIN_NOADS, StringComparison.Ordinal))
        {
            // Analytics run before the grant, so an exception in either analytics call skips
            // PlayerPrefs and AddCoin for this purchase.
            FirebaseAnalyticController.Instance.UserPurchase("User Buy Noads 0.99$");
            FirebaseAnalytics.LogEvent("buy_noads", "0.99$", 1);
            // The Noads flag is stored in PlayerPrefs. The 25k through VIP packs set it too; the
            // 5k and 12k packs do not.
            PlayerPrefs.SetInt("Noads", 1);
            InAppManager.Instance.AddCoin(0);
        }
        //Item mua 0.99$
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2_COIN_Pack5k, StringComparison.Ordinal))
        {
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 5000 Coins 0.99$");
            FirebaseAnalytics.LogEvent("buy_5000_coins", "0.99$", 1);
            InAppManager.Instance.AddCoin(1);
        }
        //Item mua 1.99
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_3_COIN_Pack12K, StringComparison.Ordinal))
        {
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 12000 Coins  1.99$");
            FirebaseAnalytics.LogEvent("buy_12000_coins", "1.99$", 1);
            InAppManager.Instance.AddCoin(2);
        }
        //Item mua 2.99$
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_4_COIN_Pack25K, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Noads", 1);
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 25000 Coins and remove ads 2.99$");
            FirebaseAnalytics.LogEvent("buy_25000_coins", "2.99$", 1);
            InAppManager.Instance.AddCoin(3);
        }
        //Item mua 4.99
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5_COIN_Pack50K, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Noads", 1);
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 50000 Coins and remove ads 4.99$");
            FirebaseAnalytics.LogEvent("buy_50000_coins", "4.99$", 1);
            InAppManager.Instance.AddCoin(4);
        }
        //Item mua 9.99
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_6_COIN_Pack150K, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Noads", 1);
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 150000 Coins and remove ads 9.99$");
            FirebaseAnalytics.LogEvent("buy_150000_coins", "9.99$", 1);
            InAppManager.Instance.AddCoin(5);
        }
        //Item mua 19.99
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_7_COIN_Pack350K, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Noads", 1);
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 350000 Coins and remove ads 19.99$");
            FirebaseAnalytics.LogEvent("buy_350000_coins", "19.99$", 1);
            InAppManager.Instance.AddCoin(6);
        }

        //Item mua 49.99
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_8_COIN_PackVip1000K, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Noads", 1);
            FirebaseAnalyticController.Instance.UserPurchase("User Buy 999999 Coins and remove ads 49.99$");
            FirebaseAnalytics.LogEvent("buy_999999_coins", "49.99$", 1);
            InAppManager.Instance.AddCoin(7);
        }

        // Event and sale packs only call AddCoin; no analytics event or Noads flag is written for
        // them here.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(8);
        }
        
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(9);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_3_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(10);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_4_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(11);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(12);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_6_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(13);
        }
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_7_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(14);
        }

        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_8_COIN_Event, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(15);
        }


        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5_COIN_SaleOFF, StringComparison.Ordinal))
        {
            InAppManager.Instance.AddCoin(16);
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }




    /// <summary>
    /// Logs storeSpecificId, which can differ from the definition.id matched everywhere else in
    /// this class.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
