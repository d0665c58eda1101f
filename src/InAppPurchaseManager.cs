/*
 * Sets up Google Play in-app billing and turns purchases into saved rewards. Start initialises
 * GoogleIAB, subscribes to the GoogleIABManager events and, 5 s later, queries the inventory for
 * every SKU in allSkus. The query handler caches each product's price in PlayerPrefs under its
 * product id and consumes every owned purchase. Purchase and consume successes both apply the same
 * SKU-index-to-reward mapping: no ads, coin packs, all levels or all buses. A failed purchase
 * starts a new inventory query.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class InAppPurchaseManager : MonoBehaviour

{

  
    public static string pricesArrayKey = "pricesArrayKey";
    /// <summary>
    /// The handlers compare against these by index, so reordering the array changes what each
    /// product grants: 0 no ads, 1 to 5 coin packs, 6 all levels, 7 all buses.
    /// </summary>
    public static string[] allSkus = new string[] {
		"com.mellelix.dinosaurparktour.noads",
		"com.mellelix.dinosaurparktour.25kcash",
		"com.mellelix.dinosaurparktour.50kcash",
		"com.mellelix.dinosaurparktour.100kcash",
		"com.mellelix.dinosaurparktour.150kcash",
		"com.mellelix.dinosaurparktour.200kcash",
		"com.mellelix.dinosaurparktour.unlockalllevels",
		"com.mellelix.dinosaurparktour.unlockallbusses"};
    public static List<string>prices =new List<string>();

	/// <summary>
	/// Filled only by queryInventorySucceededEvent, so it stays null until the first successful
	/// query.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;

  
	void Start () {

		// Stores a fixed three-string array under pricesArrayKey; the real prices are cached per
		// product id in queryInventorySucceededEvent.
		string[] fg= {"1","2","3"};
		PlayerPrefsX.SetStringArray (pricesArrayKey, fg);

		var key = "your public key from the Android developer portal here";
		  key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		GoogleIAB.init(key); 


		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;

		// Invoke runs the first query 5 s after GoogleIAB.init instead of in the same frame.
		Invoke ("initQueryInventory",5f);
   
	}

	void initQueryInventory(){

		GoogleIAB.queryInventory( allSkus );
	}
    void billingSupportedEvent()
   {
		Debug.Log( "Renlatia billingSupportedEvent" );

    }
   
    void billingNotSupportedEvent(string error)
    {
        Debug.Log("Renlatia billingNotSupportedEvent: " + error);

    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("Renlatia purchased Item=" + purchase.productId);
		
		// The coin packs add to the saved total, e.g. a balance of 12000 plus the 50k pack saves
		// 62000.
		if (purchase.productId == (InAppPurchaseManager.allSkus [0])) {
				
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");

		} else if (purchase.productId == (InAppPurchaseManager.allSkus [1])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 25000);

		}  else if (purchase.productId == (InAppPurchaseManager.allSkus [2])) {
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 50000);

        }
		else if (purchase.productId == (InAppPurchaseManager.allSkus [3])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100000);

        }
		else if (purchase.productId == (InAppPurchaseManager.allSkus [4])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 150000);
        } else if (purchase.productId == (InAppPurchaseManager.allSkus [5])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") +200000);


        } else if (purchase.productId == (InAppPurchaseManager.allSkus [6])) {

			// Sets UnlockedLevels to 30 rather than adding to it, then loads the level selection
			// scene.
			PlayerPrefs.SetInt("UnlockedLevels", 30);
			SceneManager.LoadScene("LevelSelection");


        } else if (purchase.productId == (InAppPurchaseManager.allSkus [7])) {

			// Marks Bus1 to Bus8 as unlocked by saving 1 under each key.
			for (int i = 1; i <= 8; i++) {
				PlayerPrefs.SetInt ("Bus" + i, 1);
			}
			SceneManager.LoadScene("BusSelection");


        } else {

		// Only ids outside allSkus are consumed here. The known ones stay owned until an inventory
		// query reports them.
		GoogleIAB.consumeProduct( purchase.productId );


			
		}
    }

    
    void purchaseFailedEvent(string error, int response)
    {
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		// The new query lets an already-owned item reach queryInventorySucceededEvent and be
		// consumed there.
		GoogleIAB.queryInventory( allSkus );

    }

    void queryInventoryFailedEvent(string error)
    {
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
		storeProducts=skus ;

		foreach(GooglePurchase  temp in purchases){

			Debug.Log("Renlatia found owned Item Warning..###" +temp.productId);
				// Consumes every owned purchase; each successful consume reaches
				// consumePurchaseSucceededEvent, which applies its reward.
				GoogleIAB.consumeProduct(temp.productId);

				}

		 
        foreach (GoogleSkuInfo sku in skus)
        {
			// Caches the store's price text under the bare product id, so callers read a price
			// with GetString on the SKU string itself.
			PlayerPrefs.SetString(sku.productId, sku.price);
			Debug.Log("-- Found items prices "+PlayerPrefs.GetString(sku.productId) +  " "+sku.productId);
        }
        

   
    }

    /// <summary>
    /// Uses the same index-to-reward mapping as purchaseSucceededEvent, including the scene loads
    /// for all levels and all buses.
    /// </summary>
    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
		if (purchase.productId == (InAppPurchaseManager.allSkus [0])) {

			PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");

		} else if (purchase.productId == (InAppPurchaseManager.allSkus [1])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 25000);

		}  else if (purchase.productId == (InAppPurchaseManager.allSkus [2])) {
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 50000);

		}
		else if (purchase.productId == (InAppPurchaseManager.allSkus [3])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100000);

		}
		else if (purchase.productId == (InAppPurchaseManager.allSkus [4])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 150000);
		} else if (purchase.productId == (InAppPurchaseManager.allSkus [5])) {

			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") +200000);


		} else if (purchase.productId == (InAppPurchaseManager.allSkus [6])) {

			PlayerPrefs.SetInt("UnlockedLevels", 30);
			SceneManager.LoadScene("LevelSelection");


		} else if (purchase.productId == (InAppPurchaseManager.allSkus [7])) {

			for (int i = 1; i <= 8; i++) {
				PlayerPrefs.SetInt ("Bus" + i, 1);
			}
			SceneManager.LoadScene("BusSelection");


		} else {

      GoogleIAB.consumeProduct( purchase.productId );

		}

    }
   
    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);

	
	}


}
