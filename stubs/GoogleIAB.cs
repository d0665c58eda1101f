// Stand-in for the Prime31 Google Play billing plug-in (a billing service, not rebuilt), called
// by InAppPurchaseManager, Store, LevelSelection, BusSelection and Menu. It answers unpaid: a
// purchase fails unless a test's own call to markPaid has paid for that product. Events are
// raised at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public string price;
}

public static class GoogleIAB
{
    static readonly List<string> paid = new List<string>();
    static readonly List<string> owned = new List<string>();
    static readonly Dictionary<string, string> prices = new Dictionary<string, string>();

    /// <summary>For tests only: pays for one purchase of the product.</summary>
    public static void markPaid(string sku) { paid.Add(sku); }

    /// <summary>For tests only: lists the product in the store with its price.</summary>
    public static void setPrice(string sku, string price) { prices[sku] = price; }

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB.init");
        GoogleIABManager.Raise(GoogleIABManager.billingSupportedEvent);
    }

    public static void queryInventory(string[] skus)
    {
        var purchases = owned.ConvertAll(id => new GooglePurchase { productId = id });
        var infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus)
            if (prices.ContainsKey(sku)) infos.Add(new GoogleSkuInfo { productId = sku, price = prices[sku] });
        GoogleIABManager.Raise(GoogleIABManager.queryInventorySucceededEvent, purchases, infos);
    }

    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB.purchaseProduct " + sku);
        if (!paid.Remove(sku))
        {
            GoogleIABManager.Raise(GoogleIABManager.purchaseFailedEvent, "not paid", 1);
            return;
        }
        owned.Add(sku);
        GoogleIABManager.Raise(GoogleIABManager.purchaseSucceededEvent, new GooglePurchase { productId = sku });
    }

    public static void consumeProduct(string sku)
    {
        if (owned.Remove(sku)) GoogleIABManager.Raise(GoogleIABManager.consumePurchaseSucceededEvent, new GooglePurchase { productId = sku });
        else GoogleIABManager.Raise(GoogleIABManager.consumePurchaseFailedEvent, sku + " is not owned");
    }

    internal static void Reset() { paid.Clear(); owned.Clear(); prices.Clear(); }
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
    public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;

    internal static void Raise(Delegate handler, params object[] args)
    {
        if (handler != null) handler.DynamicInvoke(args);
    }

    internal static void Reset()
    {
        billingSupportedEvent = null; billingNotSupportedEvent = null;
        purchaseSucceededEvent = null; purchaseFailedEvent = null;
        queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
        consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
        GoogleIAB.Reset();
    }
}
