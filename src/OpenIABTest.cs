/*
 * Runs the in-game store: it sets up OpenIAB for the Google store, starts purchases and restores,
 * and turns billing results into a popup message, coin grants and ad removal. A purchase starts in
 * PurchaseConsum, which stores the item id and calls OnInAppPurchase. That call goes to either
 * MM.InAppHandler or OpenIAB, depending on MMBuildConfig.IsWynkBuild. OpenIAB results come back
 * through the static OpenIABEventManager events. The other path reports back through the public
 * callbacks such as InPurchaseDone, RestoreDone and WynkAfterRestore. Each result shows popUp,
 * hides the fire objects and starts Delay, which undoes that two seconds later. Ad removal is kept
 * in the PlayerPrefs key "RemoveAds".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using OnePF;


public class OpenIABTest : MonoBehaviour
{
	private const string SKU = "sku";

	private bool _isInitialized;
	
	/// <summary>
	/// Store ids collected by InAppProductReceiveiOS without duplicates; GetProductIndex searches
	/// it before using its fixed fallbacks.
	/// </summary>
	private List<String> _inAppProductList = new List<string>();


    /// <summary>
    /// Set in Awake, so it is ready before any Start method runs.
    /// </summary>
    public static OpenIABTest Instance;
    public GameObject waiting_BG;
    public Text errorText;
    public MainMenuUIManager checknet;

    public GameObject popUp;
    public GameObject fire;
    public GameObject fireMove;
    public GameObject restoreButton;
    public GameObject removeAdButton;

	
	private int _column = 0;
	private int _row = 0;

    void Awake()
    {
        Instance = this;
    }

	string _label = string.Empty;

	private void Start()
	{
		
        // Registers this object with the handler so that the non-OpenIAB billing path can reach
        // the public callbacks below.
        MM.InAppHandler.Instance.mainOpenIAB = this;

        // Only the key's presence is checked; every place that grants ad removal writes 1 to it.
        if(PlayerPrefs.HasKey("RemoveAds"))
        {
            restoreButton.SetActive(false); 
            removeAdButton.SetActive(false);
        }

            // Maps the generic SKU to each store's product id. The WP8 store uses a different id,
            // "ammo".
            OpenIAB.mapSku(SKU, OpenIAB_Android.STORE_GOOGLE, SKU);
            OpenIAB.mapSku(SKU, OpenIAB_iOS.STORE, SKU);
            OpenIAB.mapSku(SKU, OpenIAB_WP8.STORE, "ammo");
            GoogleStoreInit();
	}


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keep the handlers paired. Without the
	/// removal, the static events would still call a disabled or destroyed object, and re-enabling
	/// would add a second subscription.
	/// </summary>
	private void OnEnable()
	{
		OnEnableEvent();
	}

	private void OnDisable()
	{
		OnDisableEvent();
	}
	
	/// <summary>
	/// On one build the restore goes to the handler, which answers via WynkAfterRestore or
	/// RestoreDone. Otherwise the OpenIAB inventory query answers via queryInventorySucceededEvent
	/// or queryInventoryFailedEvent.
	/// </summary>
	public void OnRestoreProduct()
	{
	
        if(MMBuildConfig.IsWynkBuild)
        {
            MM.InAppHandler.Instance.RestorePurchase();
        }
        else{
            OpenIAB.queryInventory();
        }
        
        PlayerPrefs.SetInt("RestoreClicked",1);

        MM.AnalyticsManager.Instance.AddFlurryEvent("RestorePurchase");
        MM.AnalyticsManager.Instance.AddGoogleEvent("Store","Restore Purchased", string.Empty, 100);
        // The caller OnRestoreButtonClicked sets waiting_BG active again after this returns.
        waiting_BG.SetActive(false);
	}
	
	private void OnEnableEvent ()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }
    
    private void OnDisableEvent ()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    /// <summary>
    /// Limits OpenIAB to the Google store and sets a 20 s inventory timeout and a 10 s
    /// store-discovery timeout. Inventory is not checked at init.
    /// </summary>
    void GoogleStoreInit()
    {
		string key1 = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

		Options opt = new Options();
		opt.checkInventoryTimeoutMs = 20000;
		opt.discoveryTimeoutMs = 10000;
		opt.checkInventory = false;
		opt.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		opt.prefferedStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE};
		opt.availableStoreNames = new string[] {OpenIAB_Android.STORE_GOOGLE};
        opt.storeKeys = new Dictionary<string, string> {{OpenIAB_Android.STORE_GOOGLE, key1}};
		opt.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		
        OpenIAB.init(opt);
    }
	
	private void billingSupportedEvent() {
		_isInitialized = true;
	}
	
	private void billingNotSupportedEvent(string error) {
	}
	
	/// <summary>
	/// Shows the restore result. Any owned purchase whose Sku is the remove-ads id sets the flag
	/// and hides both store buttons. An empty purchase list shows the not-purchased message.
	/// </summary>
	private void queryInventorySucceededEvent(Inventory inventory) {
		  
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        // Delay is started by name, so renaming the coroutine breaks every such call without a
        // compile error.
        StartCoroutine("Delay");

        List<string> ownedSkus = inventory.GetAllOwnedSkus();

        if (inventory != null)
        {
            List<Purchase> purchaseList = inventory.GetAllPurchases();
             
              if(purchaseList.Count != 0)
                {                                   
                    for(int i=0; i< purchaseList.Count;i++)
                    {
                        if(purchaseList[i].Sku == "com.lorrevio.munnamichael.removeads")
                       {  
                          PlayerPrefs.SetInt("RemoveAds",1);
                          restoreButton.SetActive(false); 
                          removeAdButton.SetActive(false);
                          errorText .text = "RESTORE PURCHASE SUCCESSFUL!!";
                       }
                      else
                       {
                           errorText .text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
                       }
                    }
                }
               else 
                   {
                        errorText .text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
                   }
			
		}
		
	}
	
	private void queryInventoryFailedEvent(string error) {
		_label = error;
	}
	
	/// <summary>
	/// Only the remove-ads product is kept. Every other SKU is consumed at once, and its coins are
	/// granted later in consumePurchaseSucceededEvent.
	/// </summary>
	private void purchaseSucceededEvent(Purchase purchase) {

		switch( purchase.Sku )
		{
			case "com.lorrevio.munnamichael.removeads":
				RemoveAdSuccessCallback();
                MM.AnalyticsManager.Instance.AddFlurryEvent("RemoveAds");
			break;
		default:
				OpenIAB.consumeProduct(purchase);
			break;
		}

		_label = "PURCHASED:" + purchase.ToString ();

	}

    public void RemoveAdSuccessCallback()
    { 
        removeAdButton.SetActive(false); 
        restoreButton.SetActive(false);

        PlayerPrefs.SetInt("RemoveAds",1);
    }

	private void purchaseFailedEvent(int errorCode, string errorMessage) {
		
        // For error code 7 the code grants ad removal and shows an already-owned message instead
        // of the generic failure popup. Both branches then report failure to StoreUIManager.
        if(errorCode == 7)
        {
            PlayerPrefs.SetInt("RemoveAds",1);
            restoreButton.SetActive(false); 
            removeAdButton.SetActive(false);
            _label = "DON'T WORRY... YOU ALREADY OWN THAT!";
            popUp.SetActive(true);
            fire.SetActive(false);
            fireMove.SetActive(false);
            errorText.text = _label;
            StartCoroutine("Delay");
        }
        else
            {
        PurchaseFailedCallback();
        }
        StoreUIManager.Instance.PurchaseComplete(false);
    }

    public void PurchaseFailedCallback()
    {
        _label = "OOPS! PURCHASE UNSUCCESSFUL!";
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        errorText.text = _label;
        StartCoroutine("Delay");
    }

    public void ConsumeSuccessCallback()
    {
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        errorText.text = "AWESOME! PURCHASE SUCCESSFUL!";
        StartCoroutine("Delay");
    }

	/// <summary>
	/// Grants coins by SKU: coins 5000, stackofcoins 25000, pouchofcoins 50000, chestofcoins
	/// 100000. An unlisted SKU still shows the success popup and reports PurchaseComplete(true)
	/// with no coins granted.
	/// </summary>
	private void consumePurchaseSucceededEvent(Purchase purchase)
	{
        ConsumeSuccessCallback();
        _label = "CONSUMED: " + purchase.ToString ();
		switch( purchase.Sku ){
            case "com.lorrevio.munnamichael.coins":
		    StoreUIManager.Instance.AfterPurchaseSuccessed(5000);
		    print("Purchaged 5000 Coins ");
			break;
	        case "com.lorrevio.munnamichael.stackofcoins":
                    StoreUIManager.Instance.AfterPurchaseSuccessed(25000);
                    print("Purchaged 25000 Coins ");
            break;
                case "com.lorrevio.munnamichael.pouchofcoins":
                    StoreUIManager.Instance.AfterPurchaseSuccessed(50000);
                    print("Purchaged 50000 Coins ");
            break;

            case "com.lorrevio.munnamichael.chestofcoins":
                	StoreUIManager.Instance.AfterPurchaseSuccessed(100000);
                print("Purchaged 100000 ");
            break;
   }
		 
		StoreUIManager.Instance.PurchaseComplete(true);
	}
	
	private void consumePurchaseFailedEvent(string error) {
		_label = "Consume Failed: " + error;
	}

    /// <summary>
    /// waiting_BG is set active after either branch. It is hidden when a Delay started by a result
    /// callback or NoInternetConnection finishes.
    /// </summary>
    public void OnRestoreButtonClicked()
    {
        if(InternetConnection.Check)
        {
            OnRestoreProduct();

        }
        else
        {
            NoInternetConnection();
        }
        waiting_BG.SetActive(true);
    }
    

     public void RestoreInAPPs()
   {
       OpenIAB.restoreTransactions();
       
   }

   /// <summary>
   /// Stores the item id in the shared singleton before OnInAppPurchase, which reads it back from
   /// there. That makes this the required entry point for a purchase.
   /// </summary>
   public void PurchaseConsum(string itemId)
   {
      waiting_BG.SetActive(true);
      Singleton<BZSingletonClass>.Instance.itemName = itemId;
       if(InternetConnection.Check)
       {
           OnInAppPurchase();
       }
       else
       {
           NoInternetConnection();
       }
   }

   /// <summary>
   /// Uses realtimeSinceStartup instead of scaled time, so the two-second wait still ends when
   /// Time.timeScale is 0. It then hides the popup, clears the text and restores the fire objects.
   /// </summary>
   IEnumerator Delay()
    {

        float delayStartedRealTime = Time.realtimeSinceStartup;
        
        float resumeTimeRealTime = delayStartedRealTime + 2.0f;

        while (Time.realtimeSinceStartup < resumeTimeRealTime)
        {
            yield return null;
        }
        waiting_BG.SetActive(false);

        errorText.text = string.Empty;
        popUp.SetActive(false);
        fire.SetActive(true);
        fireMove.SetActive(true);

    }
  

    /// <summary>
    /// OpenIAB receives the item id with an empty developer payload. The other path first
    /// translates the id through WynkBillingID.
    /// </summary>
    public void OnInAppPurchase()
    {
        string item = Singleton<BZSingletonClass>.Instance.itemName;
        if(MMBuildConfig.IsWynkBuild)
        {
            MM.InAppHandler.Instance.PurchaseItem(WynkBillingID(item));

        }else{
            OpenIAB.purchaseProduct(item,string.Empty);

        }
        waiting_BG.SetActive(false);
        
    }

    /// <summary>
    /// Maps each known store product id to the alternate billing id. Any other id, including null,
    /// gives string.Empty.
    /// </summary>
    string WynkBillingID(string googleID)
   {
   
      if(googleID == "com.lorrevio.munnamichael.coins")
       {
           return "79468";
       }
       else    if(googleID == "com.lorrevio.munnamichael.stackofcoins")
       {
           return "79503";
       }
       else    if(googleID == "com.lorrevio.munnamichael.pouchofcoins")
       {
           return "79493";
       }
       else    if(googleID == "com.lorrevio.munnamichael.chestofcoins")
       {
           return"79498";
       }
       else    if(googleID == "com.lorrevio.munnamichael.removeads")
       {
           return"79473";
       }
       else
       {
           return string.Empty;
       }
   }
   

    /// <summary>
    /// Upper-cases the given text and appends "!!"; for example "payment cancelled" becomes
    /// "PAYMENT CANCELLED!!". It then reports failure to StoreUIManager.
    /// </summary>
    public void FailedTransaction(string error)
    {
        string messageText = error.ToUpper();
        errorText .text = messageText + "!!";
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        StartCoroutine("Delay");
        StoreUIManager.Instance.PurchaseComplete(false);
                
    }


    /// <summary>
    /// "RemoveAds" grants ad removal and does not call PurchaseComplete. Any other value must be a
    /// number of coins, for example "25000". int.Parse throws on non-numeric text and on null.
    /// </summary>
    public void InPurchaseDone(string inAppCoins)
    {
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);
        errorText .text = "AWESOME! PURCHASE SUCCESSFUL!";
        StartCoroutine("Delay");
        if(inAppCoins == "RemoveAds")
        {
            PlayerPrefs.SetInt("RemoveAds",1);
            restoreButton.SetActive(false);
            removeAdButton.SetActive(false);

            MM.AnalyticsManager.Instance.AddFlurryEvent("RemoveAds");
        }
        else
        {
          StoreUIManager.Instance.AfterPurchaseSuccessed(int.Parse(inAppCoins));
        StoreUIManager.Instance.PurchaseComplete(true);          
        }

    }

    /// <summary>
    /// Any value other than "RemoveAds" shows the not-purchased message, and no coins are granted
    /// here.
    /// </summary>
    public void RestoreDone(string inAppCoins)
    {
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);

        StartCoroutine("Delay");
        if(inAppCoins == "RemoveAds")
        {
            PlayerPrefs.SetInt("RemoveAds",1);
            restoreButton.SetActive(false);
            removeAdButton.SetActive(false);
            errorText .text = "RESTORE PURCHASE SUCCESSFUL!!";

        }
        else
        {
            errorText .text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
        }
    }

    /// <summary>
    /// Also shows waiting_BG, which Delay hides again after two seconds.
    /// </summary>
    public void NoInternetConnection()
    {
        waiting_BG.SetActive(true);
        errorText.text = "NO INTERNET\nCONNECTION!!";
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);

        StartCoroutine("Delay");
    }

    /// <summary>
    /// Same outcome as RestoreDone, but takes a bool instead of a product string.
    /// </summary>
    public void WynkAfterRestore( bool purchasedAd)
    {
        popUp.SetActive(true);
        fire.SetActive(false);
        fireMove.SetActive(false);

        StartCoroutine("Delay");
        if(purchasedAd)
        {
            PlayerPrefs.SetInt("RemoveAds",1);
            restoreButton.SetActive(false);
            removeAdButton.SetActive(false);
            errorText .text = "RESTORE PURCHASE SUCCESSFUL!!";

        }
        else
        {
            errorText .text = "YOU HAVE N'T PURCHASED \n REMOVE ADS!!";
        }
    }

// add the received itunes product to the list of product informations
   public void InAppProductReceiveiOS( string productIdentifier)
   {
        // initialise the list if it hasn't been initialised yet
        if (_inAppProductList == null)
        {
            _inAppProductList = new List<string>();
        }
       
        // check if this item has been added to the list
        bool itemInList = false;
        // The loop keeps scanning after a match. A duplicate is still never added, because the
        // flag is only read after the loop.
        for (int i = 0; i < _inAppProductList.Count; i++)
        {
            if (_inAppProductList[i].Equals(productIdentifier))
            {
                itemInList = true;
            }
        }
        if (!itemInList)
        {
            _inAppProductList.Add(productIdentifier);
        }
   }
   
   // get the in app product index by the product name
   private int GetProductIndex(string productId){
        for (int i = 0; i < _inAppProductList.Count; i++)
        {
            if (_inAppProductList[i].Equals(productId))
            {
                return i;
            }
        }
       
        if(productId == "com.lorrevio.munnamichael.coins")
       {
             return 1;
       }
       
       if(productId == "com.lorrevio.munnamichael.stackofcoins")
       {
             return 3;
       }
   
       if(productId == "com.lorrevio.munnamichael.pouchofcoins")
       {
             return 2;
       }
       
       if(productId == "com.lorrevio.munnamichael.chestofcoins")
       {
             return 0;
       }
   
   
       if(productId == "com.lorrevio.munnamichael.removeads")
       {
             return 4;
       }

        return 5;

   }
}
