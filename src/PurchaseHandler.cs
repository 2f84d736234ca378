/*
 * Wraps Unity IAP for eight products. Start registers them once, and OnInitialized stores the
 * shared static controller, records localized prices and flags packages already owned. BuyItem
 * maps a string or an index to a catalog ID, saves the caller's callback and starts the purchase.
 * Early failures call back at once, while the store answers later through ProcessPurchase or
 * OnPurchaseFailed, both of which report to that saved callback. Awake keeps a single instance in
 * Instance.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public class PurchaseHandler : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// The single live handler, set in Awake.
    /// </summary>
    public static PurchaseHandler Instance;

    /// <summary>
    /// Static so the store connection outlives this object and is shared with any later instance;
    /// IsInitialized needs both fields set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// 구매 아이템 가격 표시용
    /// </summary>
    public string[] price;
    /// <summary>
    /// Both arrays are filled in OnInitialized in catalog order, so each needs at least eight
    /// slots. priceCost casts the decimal price to int, dropping the fraction, so 1.99 becomes 1.
    /// </summary>
    public int[] priceCost;

    /// <summary>
    /// Catalog IDs in purchase index order 0 to 7; BuyItem, ProcessPurchase and the price arrays
    /// all follow this order.
    /// </summary>
    public static string kProductIDGold1 = "goldConsumable1";
    public static string kProductIDGold2 = "goldConsumable2";
    public static string kProductIDGold3 = "goldConsumable3";
    public static string kProductIDGold4 = "goldConsumable4";
    public static string kProductIDGold5 = "goldConsumable5";
    public static string kProductIDGold6 = "goldConsumable6";
    public static string kProductIDGold7 = "packNonConsumable1";
    public static string kProductIDGold8 = "packNonConsumable2";


    // Store-specific product identifiers.
    private static string kProductNameGooglePlayGold1 = "shoot_bucks01";
    private static string kProductNameGooglePlayGold2 = "shoot_bucks02";
    private static string kProductNameGooglePlayGold3 = "shoot_bucks03";
    private static string kProductNameGooglePlayGold4 = "shoot_bucks04";
    private static string kProductNameGooglePlayGold5 = "shoot_bucks05";
    private static string kProductNameGooglePlayGold6 = "shoot_bucks06";
    private static string kProductNameGooglePlayGold7 = "shoot_package01";
    private static string kProductNameGooglePlayGold8 = "shoot_package02";

    /// <summary>
    /// Callback for the current purchase: the string is the receipt on success, or a message or
    /// product ID on failure. Each BuyItem overwrites it, so any purchase the store delivers
    /// reports to whichever handler was stored last, or to none.
    /// </summary>
    System.Action<string, bool> purchaseAction;

    // Use this for initialization
    void Awake()
    {
        // Keeps only the first instance, and only once StartFlag.isStart is true; in every other
        // case the whole GameObject is destroyed, not just this component.
        if(Instance != null || !StartFlag.isStart) {
            Destroy(this.gameObject);
        } else {
            Instance = this;
        }
    }

    //시작 시 상품 정보 초기화
    void Start()
    {
        // The controller is static, so a later instance skips initialization when a store
        // connection already exists.
        if (m_StoreController == null) {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Registers the products and starts initialization, whose outcome arrives later in
    /// OnInitialized or OnInitializeFailed.
    /// </summary>
    public void InitializePurchasing() {        
        if (IsInitialized()) {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Each IDs entry pairs a store-specific ID with a store name, and the same ID is given for
        // both the App Store and Google Play. All eight products are registered as Consumable.
        builder.AddProduct(kProductIDGold1, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold1, AppleAppStore.Name }, { kProductNameGooglePlayGold1, GooglePlay.Name } });

        builder.AddProduct(kProductIDGold2, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold2, AppleAppStore.Name }, { kProductNameGooglePlayGold2, GooglePlay.Name } });

        builder.AddProduct(kProductIDGold3, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold3, AppleAppStore.Name }, { kProductNameGooglePlayGold3, GooglePlay.Name } });

        builder.AddProduct(kProductIDGold4, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold4, AppleAppStore.Name }, { kProductNameGooglePlayGold4, GooglePlay.Name } });

        builder.AddProduct(kProductIDGold5, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold5, AppleAppStore.Name }, { kProductNameGooglePlayGold5, GooglePlay.Name } });

        builder.AddProduct(kProductIDGold6, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold6, AppleAppStore.Name }, { kProductNameGooglePlayGold6, GooglePlay.Name } });

        builder.AddProduct(kProductIDGold7, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold7, AppleAppStore.Name }, { kProductNameGooglePlayGold7, GooglePlay.Name }, });

        builder.AddProduct(kProductIDGold8, ProductType.Consumable, new IDs { { kProductNameGooglePlayGold8, AppleAppStore.Name }, { kProductNameGooglePlayGold8, GooglePlay.Name }, });

        UnityPurchasing.Initialize(this, builder);
    }

    public bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Maps coin01 to coin05 onto indices 0 to 4, and any other string to -1, which BuyItem reports
    /// as "No item". Indices 5 to 7 can only be bought through the int overloads.
    /// </summary>
    private int NumberFormStringItem(string item) {
        int n = -1;
        switch(item) {
            case "coin01":
                n = 0; break;
            case "coin02":
                n = 1; break;
            case "coin03":
                n = 2; break;
            case "coin04":
                n = 3; break;
            case "coin05":
                n = 4; break;
        }

        return n;
    }

	public void BuyItem(string id, System.Action<string, bool> handler = null) {
        int n = NumberFormStringItem(id);

        this.BuyItem(n, string.Empty, handler);
    }

    public void BuyItem(int id, System.Action<string, bool> handler = null) {
        this.BuyItem(id, string.Empty, handler);
    }

    public void BuyItem(int id, string plyload, System.Action<string, bool> handler = null) {
		
        // Stored before dispatch because both the immediate failure paths and the later store
        // callbacks report through it.
        this.purchaseAction = handler;

        bool handleFlag = false;

        switch(id) {
            case 0:
                handleFlag = true;
                BuyProductID(kProductIDGold1, plyload);
                break;
            case 1:
                handleFlag = true;
                BuyProductID(kProductIDGold2, plyload);
                break;
            case 2:
                handleFlag = true;
                BuyProductID(kProductIDGold3, plyload);
                break;
            case 3:
                handleFlag = true;
                BuyProductID(kProductIDGold4, plyload);
                break;
            case 4:
                handleFlag = true;
                BuyProductID(kProductIDGold5, plyload);
                break;
            case 5:
                handleFlag = true;
                BuyProductID(kProductIDGold6, plyload);
                break;
            case 6:
                handleFlag = true;
                BuyProductID(kProductIDGold7, plyload);
                break;
            case 7:
                handleFlag = true;
                BuyProductID(kProductIDGold8, plyload);
                break;
        }

        // An index outside 0 to 7 matches no case and is reported at once as a failure.
        if (!handleFlag)
        {
            if (this.purchaseAction != null)
                this.purchaseAction("No item", false);
        }
        
    }

    /// <summary>
    /// Sets the user flags package1 and package2 when the products at indices 6 and 7 carry a
    /// receipt. It does nothing before initialization and skips a flag when DataClass.Instance is
    /// null.
    /// </summary>
    public void CheckNonConsumable()
    {

        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(kProductIDGold7);
            if (product != null && product.hasReceipt)
            {
                Debug.Log(string.Format("비소모품 구매 내역 : '{0}'", product.definition.id));
                if (DataClass.Instance != null)
                {
                    DataClass.Instance.userData.SetFlag("package1", 1);
                }
            }

            product = m_StoreController.products.WithID(kProductIDGold8);
            if (product != null && product.hasReceipt)
            {
                Debug.Log(string.Format("비소모품 구매 내역 : '{0}'", product.definition.id));
                if (DataClass.Instance != null)
                {
                    DataClass.Instance.userData.SetFlag("package2", 1);
                }
            }

        }


    }

    /// <summary>
    /// The purchase starts only when the store is initialized and the product is available;
    /// otherwise the handler is told why at once and no store callback follows.
    /// </summary>
    private void BuyProductID(string productId, string plyload)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                // plyload is passed through unchanged; the result arrives later through
                // ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product, plyload);
            }
            else {
                if (this.purchaseAction != null)
                    this.purchaseAction("FAIL. Not purchasing product", false);
            }
        }
        else {
            if (this.purchaseAction != null)
                this.purchaseAction("FAIL. Not initialized", false);
        }
    }


    /// <summary>
    /// Restores only on iPhone and macOS players, and the result callback ignores the outcome;
    /// other platforms do nothing. Restored items are delivered through ProcessPurchase.
    /// </summary>
    public void RestorePurchases()
    {

        if (!IsInitialized())
        {
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) => {

            });
        }
        else {

        }
    }


    /// <summary>
    /// Saves the controller and extensions, fills price and priceCost in catalog order, then flags
    /// packages already owned through CheckNonConsumable.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        price[0] = controller.products.WithID(kProductIDGold1).metadata.localizedPriceString;
        price[1] = controller.products.WithID(kProductIDGold2).metadata.localizedPriceString;
        price[2] = controller.products.WithID(kProductIDGold3).metadata.localizedPriceString;
        price[3] = controller.products.WithID(kProductIDGold4).metadata.localizedPriceString;
        price[4] = controller.products.WithID(kProductIDGold5).metadata.localizedPriceString;
        price[5] = controller.products.WithID(kProductIDGold6).metadata.localizedPriceString;
        price[6] = controller.products.WithID(kProductIDGold7).metadata.localizedPriceString;
        price[7] = controller.products.WithID(kProductIDGold8).metadata.localizedPriceString;

        priceCost[0] = (int)controller.products.WithID(kProductIDGold1).metadata.localizedPrice;
        priceCost[1] = (int)controller.products.WithID(kProductIDGold2).metadata.localizedPrice;
        priceCost[2] = (int)controller.products.WithID(kProductIDGold3).metadata.localizedPrice;
        priceCost[3] = (int)controller.products.WithID(kProductIDGold4).metadata.localizedPrice;
        priceCost[4] = (int)controller.products.WithID(kProductIDGold5).metadata.localizedPrice;
        priceCost[5] = (int)controller.products.WithID(kProductIDGold6).metadata.localizedPrice;
        priceCost[6] = (int)controller.products.WithID(kProductIDGold7).metadata.localizedPrice;
        priceCost[7] = (int)controller.products.WithID(kProductIDGold8).metadata.localizedPrice;
        CheckNonConsumable();
    }


    /// <summary>
    /// Leaves the store unset, so IsInitialized stays false and every purchase attempt reports
    /// "FAIL. Not initialized". Start does not retry, but InitializePurchasing can be called again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {

    }


    /// <summary>
    /// Each known catalog ID reports its receipt with true, and an unknown ID reports the ID with
    /// false. Returning Complete tells Unity IAP the purchase is finished and will not be delivered
    /// again, so granting must happen within the handler call.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold1, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold2, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold3, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold4, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold5, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold6, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold7, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDGold8, System.StringComparison.Ordinal))
        {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.receipt, true);
        }
        else {
            if (purchaseAction != null)
                this.purchaseAction(args.purchasedProduct.definition.id, false);
        }

        
        return PurchaseProcessingResult.Complete;
    }


    /// <summary>
    /// Reports the store-specific ID, not the catalog ID, with false.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {

        if (this.purchaseAction != null)
            this.purchaseAction(product.definition.storeSpecificId, false);

    }

}
