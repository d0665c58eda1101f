/*
 * Covers the menus that spend or grant progress: level selection with its locks and pages, bus
 * browsing, buying and painting, video unlocks, the store page and the purchase callbacks. The
 * builders reset the host to a named scene, write the PlayerPrefs the screen reads and wire every
 * serialized field with new objects. They run one frame before returning. The tests only check
 * PlayerPrefs, logged calls and the loaded scene, so state between steps lives in PlayerPrefs and
 * the static BusSelection.bus.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// The tests rely on this order. Indexes 0-5 are the store's Buy1-Buy6 items, 0 is no-ads, 1 is
    /// a 25000-coin pack, 6 unlocks all levels and 7 unlocks all buses.
    /// </summary>
    static readonly string[] Skus = InAppPurchaseManager.allSkus;

    static LevelSelection BuildLevelSelection(int unlocked)
    {
        PlayerPrefs.SetInt("UnlockedLevels", unlocked);
        Scene.Add<WebViewExit>("WebViewExit");
        var ls = Scene.Screen<LevelSelection>("LevelSelection");
        ls.lockimg = new Sprite { name = "Lock" };
        ls.levels = new Image[30];
        // With n unlocked, images 0 to n-1 keep their sprite and the rest show the lock. For
        // example, with 4 unlocked, levels[4] onward are locked.
        for (int i = 0; i < 30; i++) ls.levels[i] = Scene.Img("Level" + (i + 1));
        ls.UpgOBj = Scene.Obj("UpgradeOffer");
        ls.Panel1 = Scene.Obj("Panel1");
        ls.Panel2 = Scene.Obj("Panel2");
        Host.Frame();
        return ls;
    }

    [Fact]
    public void LevelSelection_LocksOffersPagesAndOpensLevels()
    {
        Host.Reset("LevelSelection");
        var ls = BuildLevelSelection(4);
        // Entering stores the highest unlocked level, 4, as SelectedLevel.
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.NotSame(ls.lockimg, ls.levels[3].sprite);
        Assert.Same(ls.lockimg, ls.levels[4].sprite);
        Assert.True(ls.UpgOBj.activeSelf && ls.Panel1.activeSelf && !ls.Panel2.activeSelf);
        // While the upgrade offer is up, opening even an unlocked level changes nothing. UPClose
        // hides the offer within 0.52 seconds.
        ls.OpenLevel(ls.levels[1].gameObject);
        Host.Frame();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        ls.LevelFunctions("UPClose");
        Host.Run(0.52f);
        Assert.False(ls.UpgOBj.activeSelf);
        // A locked level, here level 6, leaves SelectedLevel at 4 and the scene unchanged.
        ls.OpenLevel(ls.levels[5].gameObject);
        Host.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedLevel"));
        ls.NextPanel();
        Assert.True(ls.Panel2.activeSelf && !ls.Panel1.activeSelf);
        ls.PrevPanel();
        Assert.True(ls.Panel1.activeSelf);
        // UnlockLevels only requests the Skus[6] purchase, and the unlock count stays at 4 until a
        // paid callback.
        ls.LevelFunctions("UnlockLevels");
        Assert.True(Scene.Logged("purchaseProduct " + Skus[6]));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
        // An unlocked level stores its one-based number (3) and opens BusSelection.
        ls.OpenLevel(ls.levels[2].gameObject);
        Host.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal("BusSelection", Application.loadedLevelName);

        Host.Reset("LevelSelection");
        // With 17 unlocked the screen opens on the second page with the offer hidden.
        ls = BuildLevelSelection(17);
        Assert.True(ls.Panel2.activeSelf && !ls.Panel1.activeSelf && !ls.UpgOBj.activeSelf);
        ls.LevelFunctions("Home");
        Host.Run(0.12f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    static Texture[] Textures()
    {
        return new[] { new Texture(), new Texture(), new Texture(), new Texture(), new Texture() };
    }

    static GameObject[] Objs(string name, int n)
    {
        var objs = new GameObject[n];
        for (int i = 0; i < n; i++) objs[i] = Scene.Obj(name + i);
        return objs;
    }

    /// <summary>The BusSelection scene: eight buses, their colours and price tags, the lock and the arrows.
    /// Entered with the given coins, bus <paramref name="saved"/> saved (0: none yet) and bus
    /// <paramref name="lastShown"/> last shown; bus 1's colour 1 is owned, so entering bus 1 takes no coins.</summary>
    static BusSelection BuildBusSelection(int coins = 0, int saved = 1, int lastShown = 1)
    {
        Host.Reset("BusSelection");
        // With saved 0, SelectedBusNo is left unwritten.
        if (saved > 0) PlayerPrefs.SetInt("SelectedBusNo", saved);
        PlayerPrefs.SetInt("TotalCoins", coins);
        PlayerPrefs.SetInt("Bus1Color1", 1);
        // BusSelection.bus is static, so it is set on every build; otherwise the bus shown last in
        // an earlier test would carry over.
        BusSelection.bus = lastShown;
        Scene.Add<WebViewExit>("WebViewExit");
        var bs = Scene.Screen<BusSelection>("BusSelection");
        bs.colorpatch = Objs("Patch", 8);
        bs.buses = Objs("Bus", 8);
        // Bus i costs busprices[i-1]: bus 2 costs 800, bus 7 costs 2500 and bus 8 costs 3000.
        bs.busprices = new[] { 0, 800, 1000, 1200, 1500, 2000, 2500, 3000 };
        bs.busmaterial = new Material[8];
        for (int i = 0; i < 8; i++) bs.busmaterial[i] = new Material();
        var colours = new Color32[5];
        for (int i = 0; i < 5; i++) colours[i] = new Color32((byte)(50 * i), 0, 0, 255);
        bs.Bus1Colors = bs.Bus3Colors = bs.Bus4Colors = colours;
        bs.Bus2MatColors = Textures(); bs.Bus5MatColors = Textures(); bs.Bus5MatColors1 = Textures();
        bs.Bus6MatColors = Textures(); bs.Bus7MatColors = Textures(); bs.Bus8MatColors = Textures();
        bs.Bus2Obj = bs.buses[1]; bs.Bus5Obj = bs.buses[4]; bs.Bus6Obj = bs.buses[5]; bs.Bus7Obj = bs.buses[6]; bs.Bus8Obj = bs.buses[7];
        foreach (GameObject bus in bs.buses) bus.AddComponent<MeshRenderer>();
        // Bus 5 gets two materials to match its two texture sets, Bus5MatColors and
        // Bus5MatColors1.
        bs.Bus5Obj.GetComponent<Renderer>().materials = new[] { new Material(), new Material() };
        bs.buyimg = Scene.Img("Buy");
        bs.pricetext = Scene.Txt("Price");
        bs.totcoinstext = Scene.Txt("Coins");
        bs.lockimg = Scene.Add<GUITexture>("Lock");
        bs.LeftBtn = Scene.Obj("Left");
        bs.RightBtn = Scene.Obj("Right");
        bs.Bus1ColorPrices = Objs("B1Tag", 4); bs.Bus2ColorPrices = Objs("B2Tag", 4); bs.Bus3ColorPrices = Objs("B3Tag", 4);
        bs.Bus4ColorPrices = Objs("B4Tag", 4); bs.Bus5ColorPrices = Objs("B5Tag", 4); bs.Bus6ColorPrices = Objs("B6Tag", 4);
        bs.Bus7ColorPrices = Objs("B7Tag", 4); bs.Bus8ColorPrices = Objs("B8Tag", 4);
        Host.Frame();
        return bs;
    }

    [Fact]
    public void BusSelection_BrowseBuyPaintAndPlay()
    {
        var bs = BuildBusSelection(3000);
        // Bus 1 is owned through Bus1Color1, so it reads Available and only the right arrow shows.
        Assert.Equal("Available", bs.pricetext.text);
        Assert.True(bs.buses[0].activeSelf && !bs.LeftBtn.activeSelf && bs.RightBtn.activeSelf);

        bs.BusFunctions("Right");
        Host.Run(0.52f);
        Assert.True(bs.buses[1].activeSelf && !bs.buses[0].activeSelf && bs.LeftBtn.activeSelf);
        Assert.True(bs.lockimg.gameObject.activeSelf);
        Assert.Equal("800", bs.pricetext.text);
        // Play on the locked bus 2 keeps the scene.
        bs.BusFunctions("Play");
        Host.Run(0.52f);
        Assert.Equal("BusSelection", Application.loadedLevelName);

        // Colour Three costs 400 coins at once (3000 to 2600) even on the locked bus. Buy then
        // takes the 800 price (2600 to 1800), marks Bus2 owned, paints texture 2 and saves colour
        // 3.
        bs.BusFunctions("Three");
        Host.Frame();
        Assert.Equal(2600, PlayerPrefs.GetInt("TotalCoins"));
        bs.Buy();
        Assert.Equal(1800, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2"));
        Assert.False(bs.lockimg.gameObject.activeSelf);
        Assert.Same(bs.Bus2MatColors[2], bs.Bus2Obj.GetComponent<Renderer>().materials[0].mainTexture);
        Assert.Equal(3, PlayerPrefs.GetInt("Bus2Color"));
        // The hidden tag index is the colour number minus 2, so colour Three hides tag 1.
        Assert.False(bs.Bus2ColorPrices[1].activeSelf);
        Assert.True(bs.Bus2ColorPrices[0].activeSelf);

        // Seven Right steps reach bus 8, where the right arrow hides. One Left returns to bus 7,
        // whose 2500 price exceeds the remaining 1800, so Buy opens the Store and Bus7 stays 0.
        for (int i = 0; i < 7; i++) { bs.BusFunctions("Right"); Host.Run(0.52f); }
        Assert.True(bs.buses[7].activeSelf && !bs.RightBtn.activeSelf);
        bs.BusFunctions("Left");
        Host.Run(0.52f);
        bs.Buy();
        Host.Run(0.3f);
        Assert.Equal("Store", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("Bus7"));

        bs = BuildBusSelection();
        // Marking bus 3 owned after the build is enough: Play then saves it as the selected bus
        // and loads Loading.
        PlayerPrefs.SetInt("Bus3", 1);
        bs.BusFunctions("Right");
        Host.Run(0.52f);
        bs.BusFunctions("Right");
        Host.Run(0.52f);
        bs.BusFunctions("Play");
        Host.Run(0.52f);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedBusNo"));
        Assert.Equal("Loading", Application.loadedLevelName);

        bs = BuildBusSelection(1000);
        bs.BusFunctions("Right");
        Host.Run(0.52f);
        // Colour Two also costs 400 (1000 to 600), which leaves too little for the 800 bus, so Buy
        // goes to the Store.
        bs.BusFunctions("Two");
        bs.Buy();
        Host.Run(0.3f);
        Assert.Equal("Store", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("Bus2"));
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCoins"));

        // Entered again after browsing to bus 8: the colour check is for the saved bus 1.
        bs = BuildBusSelection(1000, 1, 8);
        // Even with the static set to bus 8, entering charges nothing and leaves Bus8Color1 unset.
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Bus8Color1"));
        // The first launch has no saved bus yet: bus 1 is shown.
        bs = BuildBusSelection(0, 0);
        Assert.True(bs.buses[0].activeSelf && !bs.LeftBtn.activeSelf);
        // No exception is logged when SelectedBusNo was never written.
        Assert.False(Scene.Logged("Exception"));
        bs.BusFunctions("Back");
        Host.Frame();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    static void Click(Vector3 at)
    {
        // Press and release fall in separate frames.
        Host.Mouse(at, true);
        Host.Frame();
        Host.Mouse(at, false);
        Host.Frame();
    }

    [Fact]
    public void WatchToUnlock_EachVideoCountsDownThenTheBusIsUnlocked()
    {
        var bs = BuildBusSelection();
        Scene.Add<gameConfigs>("gameConfigs");
        var button = Scene.Add<GUITexture>("WatchVideo");
        // The button spans x 0-256 and y 0-80, so clicks at x 100 hit it and x 300 misses.
        button.pixelInset = new Rect(0, 0, 256, 80);
        var watch = button.gameObject.AddComponent<WatchToUnlockWeapon>();
        watch.TotalViews = 2;
        watch.GunNum = 3;
        watch.WatchText = Scene.Add<GUIText>("WatchText");
        Host.Frame();
        // Before Advertisement.Initialize a click only logs the not-ready toast and keeps the
        // count at 2.
        Click(new Vector3(100, 40, 0));
        Assert.True(Scene.Logged("Toast: Video is getting ready"));
        Assert.Equal(2, watch.TotalViews);

        Advertisement.Initialize("game");
        Click(new Vector3(300, 40, 0));
        Assert.Equal(2, watch.TotalViews);
        // Each video lowers the count by one. After one, the text asks for 1 more; the second sets
        // Bus3 (GunNum 3) to 1.
        Click(new Vector3(100, 40, 0));
        Assert.Equal("Watch 1 videos\nto unlock", watch.WatchText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("Bus3"));
        Click(new Vector3(100, 40, 0));
        Assert.Equal(1, PlayerPrefs.GetInt("Bus3"));

        // The bus unlocked by video then reads Available with no lock.
        bs.BusFunctions("Right");
        Host.Run(0.52f);
        bs.BusFunctions("Right");
        Host.Run(0.52f);
        Assert.True(bs.buses[2].activeSelf);
        Assert.False(bs.lockimg.gameObject.activeSelf);
        Assert.Equal("Available", bs.pricetext.text);
    }

    [Fact]
    public void Store_AsksForPurchasesAndCloses()
    {
        Host.Reset("Store");
        // Prices are set before the manager starts. After 5.1 seconds, Right() shows them in the
        // six Text fields in SKU order.
        for (int i = 0; i < 6; i++) GoogleIAB.setPrice(Skus[i], "$" + i + ".99");
        Scene.Add<InAppPurchaseManager>("InAppPurchaseManager");
        var store = Scene.Screen<Store>("Store");
        store.BuyPrices = new Text[6];
        for (int i = 0; i < 6; i++) store.BuyPrices[i] = Scene.Txt("Price" + i);
        Host.Run(5.1f);
        store.Right();
        for (int i = 0; i < 6; i++) Assert.Equal("$" + i + ".99", store.BuyPrices[i].text);
        // Buy1 to Buy6 request Skus[0] to Skus[5]. Without a paid callback they grant no coins and
        // no no-ads flag.
        for (int i = 1; i <= 6; i++)
        {
            store.StoreMethods("Buy" + i);
            Assert.True(Scene.Logged("purchaseProduct " + Skus[i - 1]));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        store.StoreMethods("Close");
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);

        Host.Reset("Store");
        // An empty price array is enough for the Escape check, and Escape returns to Menu.
        Scene.Screen<Store>("Store").BuyPrices = new Text[0];
        Host.Frame();
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void InAppPurchases_PaidItemsGrantUnpaidChangeNothing()
    {
        Host.Reset("Store");
        GoogleIAB.setPrice(Skus[1], "$0.99");
        Scene.Add<InAppPurchaseManager>("InAppPurchaseManager");
        Host.Frame();
        // Before any price arrives, the prices key holds this fixed string. Skus[1]'s own price is
        // stored under its SKU later, by 5 seconds.
        Assert.Equal("1\n2\n3", PlayerPrefs.GetString(InAppPurchaseManager.pricesArrayKey));

        // A purchase that was never marked paid grants nothing.
        GoogleIAB.purchaseProduct(Skus[2]);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

        GoogleIAB.markPaid(Skus[0]);
        GoogleIAB.purchaseProduct(Skus[0]);
        // No-ads sets NoAdsDone to "true", and consuming that item afterwards logs a failed
        // consume event.
        Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        Host.Run(5);
        Assert.Equal("$0.99", PlayerPrefs.GetString(Skus[1]));
        GoogleIAB.consumeProduct(Skus[0]);
        Assert.True(Scene.Logged("consumePurchaseFailedEvent"));

        GoogleIAB.markPaid(Skus[1]);
        GoogleIAB.purchaseProduct(Skus[1]);
        // Skus[1] grants 25000 coins. Skus[6] unlocks all 30 levels and opens LevelSelection.
        Assert.Equal(25000, PlayerPrefs.GetInt("TotalCoins"));

        GoogleIAB.markPaid(Skus[6]);
        GoogleIAB.purchaseProduct(Skus[6]);
        Host.Frame();
        Assert.Equal(30, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);

        Host.Reset("Store");
        Scene.Add<InAppPurchaseManager>("InAppPurchaseManager");
        Host.Frame();
        GoogleIAB.markPaid(Skus[7]);
        GoogleIAB.purchaseProduct(Skus[7]);
        Host.Frame();
        // In a fresh scene Skus[7] marks Bus1 to Bus8 owned and opens BusSelection.
        for (int i = 1; i <= 8; i++) Assert.Equal(1, PlayerPrefs.GetInt("Bus" + i));
        Assert.Equal("BusSelection", Application.loadedLevelName);
    }
}
