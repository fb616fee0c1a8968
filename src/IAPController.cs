using LitJson;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Products are the Store entries whose chargesType is PREMIUM, all registered as consumables.
/// </summary>
public class IAPController : Singleton<IAPController>, IStoreListener
{

    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    private static Action callback;
    private bool ready = false;

    /// <summary>
    /// Also true after initialization failed, so start-up waits end even when the store is
    /// unavailable.
    /// </summary>
    public bool IsReady()
    {
        return ready || IsInitialized();

    }

    /// <summary>
    /// Unlike IsReady, this is true only after initialization succeeded.
    /// </summary>
    public bool IsAbleTouse()
    {
        return this.IsInitialized();
    }



    void Start()
    {
        Init();
    }

    public void Init()
    {
        // Skips initialization when it already succeeded or already failed.
        if (!IsReady() && m_StoreController == null)
        {

            InitializePurchasing();
        }
    }


    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var module = StandardPurchasingModule.Instance();

        var builder = ConfigurationBuilder.Instance(module);

        foreach (JsonData dataStore in DAO.SearchInsideCategoryByFieldList("Store", "Store", "chargesType", "PREMIUM"))
        {
            Store item = Store.Create(dataStore);
            // Each item's id must match the product id configured in the platform store.
            builder.AddProduct(item.id, ProductType.Consumable);
        }

        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Returns an empty string until initialized. The price text comes localized from the store.
    /// </summary>
    public string GetPrice(string productId)
    {
        if (!IsInitialized())
        {

            return (string.Empty);
        }
        Product product = m_StoreController.products.WithID(productId);

        return (product.metadata.localizedPriceString);
    }



    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Only one callback is pending at a time, so a second purchase replaces the first one's
    /// callback. It runs on success or on any failure path.
    /// </summary>
    public void BuyConsumable(string id, Action toExecute = null)
    {
        callback = toExecute;
        BuyProductID(id);
    }

    private void BuyProductID(string productId)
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
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                Debug.Log(product + " " + (product != null && product.availableToPurchase));
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                RunCallback();
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succseeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
            RunCallback();
        }
    }


    // Unity IAP's initialization success handler. This code assumes you have a top-level variable defined 
    // to reference Unity IAP's IStoreController called controller. This reference should be set in the 
    // OnInitialized method.
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Sets ready so waiters proceed. IsInitialized stays false, so later purchases fail
        // straight away and still run their callback.
        ready = true;
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.

        string toBuy = args.purchasedProduct.definition.id;
        Store sto = Store.Create(DAO.SearchInsideCategoryByField("Store", "Store", "id", toBuy));

        if (sto != null)
        {
            Singleton<PlayerManager>.Instance.GiveStoreItemToPlayer(sto);
            // The callback runs only after the item has been given to the player.
            RunCallback();
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating wither this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the
        // cloud, and when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        RunCallback();
    }

    private void RunCallback()
    {
        // The callback is cleared after running, so each callback runs at most once.
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }
}
