/*
 * Runs a Unity bus selection screen: it shows one bus at a time, keeps which buses and colours are
 * owned in PlayerPrefs, spends coins on them and opens the next scene. Start sets the music, Init
 * seeds default keys and rescales GUITextures, then CheckColorsLocks, CheckBusNo and OpenPatch
 * apply colour 1 and the lock state of the saved bus. UI buttons call BusFunctions by name, which
 * either delays navigation through Invoke or sets colorpressed and reruns CheckColorsLocks. The
 * static bus number is the state every method indexes with bus-1, while Update re-reads
 * PlayerPrefs each frame to hide owned price tags and the arrow at either end.
 */
using System;
using UnityEngine;

using UnityEngine.UI;
public class BusSelection : MonoBehaviour
{
    /// <summary>
    /// One colour-swatch panel per bus, indexed by bus-1 in OpenPatch, which shows only the entry
    /// of the current bus.
    /// </summary>
    public UnityEngine.GameObject[] colorpatch;
    /// <summary>
    /// Tint lists for the buses whose look is a material colour. CheckColorsLocks reads Bus1Colors,
    /// Bus3Colors and Bus4Colors at indexes 0 to 4, so each needs five entries.
    /// </summary>
    public Color32[] Bus1Colors, Bus2Colors, Bus3Colors, Bus4Colors, Bus5Colors, Bus6Colors, Bus7Colors, Bus8Colors;

    /// <summary>
    /// Textures put on material 0 of Bus2Obj's renderer, at index colour number minus 1.
    /// </summary>
    public Texture[] Bus2MatColors;
    public GameObject Bus2Obj;
    /// <summary>
    /// Bus 5 swaps two materials at once: Bus5MatColors goes to material 0 and Bus5MatColors1 to
    /// material 1, both at the same index, so the two arrays must line up.
    /// </summary>
    public Texture[] Bus5MatColors, Bus5MatColors1;
    public GameObject Bus5Obj;
    public Texture[] Bus6MatColors;
    public GameObject Bus6Obj;
    public Texture[] Bus7MatColors;
    public GameObject Bus7Obj;
    public Texture[] Bus8MatColors;
    public GameObject Bus8Obj;

    /// <summary>
    /// buyimg is shown and hidden together with lockimg by CheckLocks.
    /// </summary>
    public Image unlockallbuses,buyimg;
    public Text pricetext;
    /// <summary>
    /// One-based number of the bus on show. Left and Right keep it between 1 and 8, and as a static
    /// field it outlives a scene load, though Start overwrites it from SelectedBusNo.
    /// </summary>
    public static int bus = 1;
    public GameObject[] buses;
    /// <summary>
    /// Coin price of each bus at index bus-1, shown in pricetext while the bus is locked and
    /// charged by Buy.
    /// </summary>
    public int[] busprices;
    /// <summary>
    /// Materials tinted for buses 1, 3 and 4, at indexes 0, 2 and 3.
    /// </summary>
    public Material[] busmaterial;
    public Text totcoinstext;
    /// <summary>
    /// Working copy of the TotalCoins balance; Buy checks and subtracts from it before writing it
    /// back, and CheckColorsLocks refreshes it after a colour purchase.
    /// </summary>
    public int tcoins;
    /// <summary>
    /// Its active state is the lock flag: CheckLocks and Buy set it, and CheckBusNo and NextPage
    /// read it.
    /// </summary>
    public GUITexture lockimg;

    /// <summary>
    /// Ratios of the reference screen size to each inset value, worked out per texture in
    /// SetUIResolution.
    /// </summary>
    float DivideX;
    float DivideY;
    float DivideWidth;
    float DivideHeight;
    /// <summary>
    /// Reference resolution the GUITexture insets were laid out for.
    /// </summary>
    public float ScreenWidth;
    public float ScreenHeight;
    public GUITexture[] allTextures;
    /// <summary>
    /// One of "Color1" to "Color5"; joined after "BusN" it forms the ownership key, such as
    /// "Bus2Color3".
    /// </summary>
    public string colorpressed;
    public AsyncOperation AsyncObj;
    public GameObject Customize;
    public Text CutomizeText;
    public Text SelectBusText;
    public GameObject LeftBtn, RightBtn;
    public AudioClip ButtonActionSound;
    public AudioSource Audio;
    public AudioClip BgAudio;
    /// <summary>
    /// Price tags for colours 2 to 5 of each bus: element i belongs to colour i+2, and Update hides
    /// it once that colour is owned. Colour 1 has no tag.
    /// </summary>
    public GameObject[] Bus1ColorPrices;
    public GameObject[] Bus2ColorPrices;
    public GameObject[] Bus3ColorPrices;
    public GameObject[] Bus4ColorPrices;
    public GameObject[] Bus5ColorPrices;
    public GameObject[] Bus6ColorPrices;
    public GameObject[] Bus7ColorPrices;
    public GameObject[] Bus8ColorPrices;
	void Start ()
    {
        // MusicOn 0 plays BgAudio on this object's AudioSource and 1 stops it; any other value
        // does neither.
        Audio = gameObject.GetComponent<AudioSource>();
        Audio.clip = BgAudio;
        if (PlayerPrefs.GetInt("MusicOn") == 0)
        {
            Debug.Log("Playing the sound");
            Audio.Play();
        }
        if (PlayerPrefs.GetInt("MusicOn") == 1)
        {
            Debug.Log("Not Playing the sound");
            Audio.Stop();
        }
        // Init comes first so TotalCoins exists before it is read and colorpressed is "Color1"
        // before CheckColorsLocks runs.
        Init();
        tcoins = PlayerPrefs.GetInt("TotalCoins");
        // The saved bus is read before the colour check, so the check is for that bus and not the
        // one last shown. A missing SelectedBusNo reads as bus 1, since CheckBusNo and OpenPatch
        // index arrays with bus-1.
        bus = PlayerPrefs.GetInt("SelectedBusNo", 1);
        // Here colorpressed is "Color1", so the key checked is "BusNColor1" for the saved bus. If
        // it is not owned, this call spends 400 coins or opens the Store before the bus is shown.
        CheckColorsLocks();
        CheckBusNo();
        OpenPatch();
		
	}

    private void Init()
    {
        // Each HasKey guard writes a default only on first run, so saved progress is kept; bus 1
        // starts owned.
        if (!PlayerPrefs.HasKey("TotalCoins"))
        {
            PlayerPrefs.SetInt("TotalCoins", 0);
        }
        if (!PlayerPrefs.HasKey("Bus1"))
        {
            PlayerPrefs.SetInt("Bus1", 1);
        }
        // Only Bus1Color is tested; if it exists the other seven are not rewritten. These
        // "BusNColor" keys hold the number of the colour applied, not the "BusNColorM" ownership
        // flags.
        if (!PlayerPrefs.HasKey("Bus1Color"))
        {
            PlayerPrefs.SetInt("Bus1Color", 1);
            PlayerPrefs.SetInt("Bus2Color", 1);
            PlayerPrefs.SetInt("Bus3Color", 1);
            PlayerPrefs.SetInt("Bus4Color", 1);
            PlayerPrefs.SetInt("Bus5Color", 1);
            PlayerPrefs.SetInt("Bus6Color", 1);
            PlayerPrefs.SetInt("Bus7Color", 1);
            PlayerPrefs.SetInt("Bus8Color", 1);

        }
        // Unity's GetComponentsInChildren also returns GUITextures on this object itself. The list
        // must be filled before SetUIResolution walks it.
        allTextures = transform.GetComponentsInChildren<GUITexture>();
        SetUIResolution();
        colorpressed = "Color1";

      
    }
    private void CheckColorsLocks()
    {
       // For bus 2 and the third swatch the key becomes "Bus2Color3".
       string colornoo = colorpressed;
      string labname  =  "Bus" + bus.ToString();
       string movecolorname = labname + colornoo;
        print(movecolorname+PlayerPrefs.GetInt(movecolorname));
        Debug.Log(PlayerPrefs.GetInt("Bus1ColorsUnlocked"));
        print(PlayerPrefs.GetInt("Bus1Color2"));
        // GetInt returns 0 for a missing key, so a colour never bought takes this branch.
        if (PlayerPrefs.GetInt(movecolorname) <= 0)
        {
            print("you need to purchase");
            // An unowned colour costs 400 coins, taken from the saved TotalCoins. For example,
            // 1000 coins leave 600. The tcoins field follows, so Buy spends what is left.
            if (PlayerPrefs.GetInt("TotalCoins") >= 400)
            {
                PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 400);
                tcoins = PlayerPrefs.GetInt("TotalCoins");
                PlayerPrefs.SetInt(movecolorname, 1);
            }
            else if(PlayerPrefs.GetInt("TotalCoins")<400)
            {
                // When coins run short the key stays 0, so the block below is skipped and the bus
                // keeps its current look.
                Application.LoadLevel("Store");
            }
        }


      
        // Only the value 1 counts as owned. Any other positive value is neither charged nor
        // applied.
        if (PlayerPrefs.GetInt(movecolorname) == 1)
        {
            // Buses 1, 3 and 4 are tinted through busmaterial[bus-1]; buses 2, 6, 7 and 8 get a
            // texture on material 0, and bus 5 on materials 0 and 1. Each case also saves the
            // colour number; for example bus 3 with "Color4" sets busmaterial[2] to Bus3Colors[3]
            // and saves Bus3Color as 4.
            if (bus == 1)
            {
                if (colornoo == "Color1")
                {
                    busmaterial[bus - 1].color = Bus1Colors[0];
                    PlayerPrefs.SetInt("Bus1Color", 1);

                }
                if (colornoo == "Color2")
                {
                    busmaterial[bus - 1].color = Bus1Colors[1];
                    Debug.Log("aaaaaaaaa");
                    PlayerPrefs.SetInt("Bus1Color", 2);
                }
                if (colornoo == "Color3")
                {
                    busmaterial[bus - 1].color = Bus1Colors[2];
                    PlayerPrefs.SetInt("Bus1Color", 3);
                }
                if (colornoo == "Color4")
                {
                    busmaterial[bus - 1].color = Bus1Colors[3];
                    PlayerPrefs.SetInt("Bus1Color", 4);
                }
                if (colornoo == "Color5")
                {
                    busmaterial[bus - 1].color = Bus1Colors[4];
                    PlayerPrefs.SetInt("Bus1Color", 5);
                }

            }
            if (bus == 2)
            {
                if (colornoo == "Color1")
                {
                    // Renderer.materials returns this renderer's own material instances, so the
                    // texture change stays on this object. The busmaterial tints, by contrast,
                    // change the referenced Material assets directly.
                    Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[0];
                    PlayerPrefs.SetInt("Bus2Color", 1);

                }
                if (colornoo == "Color2")
                {
                    Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[1];
                    PlayerPrefs.SetInt("Bus2Color", 2);
                }
                if (colornoo == "Color3")
                {
                    Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[2];
                    PlayerPrefs.SetInt("Bus2Color", 3);
                }
                if (colornoo == "Color4")
                {
                    Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[3];
                    PlayerPrefs.SetInt("Bus2Color", 4);
                }
                if (colornoo == "Color5")
                {
                    Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[4];
                    PlayerPrefs.SetInt("Bus2Color", 5);
                }
            }
            if (bus == 3)
            {
                if (colornoo == "Color1")
                {
                    busmaterial[bus - 1].color = Bus3Colors[0];
                    PlayerPrefs.SetInt("Bus3Color", 1);

                }
                if (colornoo == "Color2")
                {
                    busmaterial[bus - 1].color = Bus3Colors[1];
                    PlayerPrefs.SetInt("Bus3Color", 2);
                }
                if (colornoo == "Color3")
                {
                    busmaterial[bus - 1].color = Bus3Colors[2];
                    PlayerPrefs.SetInt("Bus3Color", 3);
                }
                if (colornoo == "Color4")
                {
                    busmaterial[bus - 1].color = Bus3Colors[3];
                    PlayerPrefs.SetInt("Bus3Color", 4);
                }
                if (colornoo == "Color5")
                {
                    busmaterial[bus - 1].color = Bus3Colors[4];
                    PlayerPrefs.SetInt("Bus3Color", 5);
                }
            }
            if (bus == 4)
            {
                if (colornoo == "Color1")
                {
                    busmaterial[bus - 1].color = Bus4Colors[0];
                    PlayerPrefs.SetInt("Bus4Color", 1);

                }
                if (colornoo == "Color2")
                {
                    busmaterial[bus - 1].color = Bus4Colors[1];
                    PlayerPrefs.SetInt("Bus4Color", 2);
                }
                if (colornoo == "Color3")
                {
                    busmaterial[bus - 1].color = Bus4Colors[2];
                    PlayerPrefs.SetInt("Bus4Color", 3);
                }
                if (colornoo == "Color4")
                {
                    busmaterial[bus - 1].color = Bus4Colors[3];
                    PlayerPrefs.SetInt("Bus4Color", 4);
                }
                if (colornoo == "Color5")
                {
                    busmaterial[bus - 1].color = Bus4Colors[4];
                    PlayerPrefs.SetInt("Bus4Color", 5);
                }
            }
            if (bus == 5)
            {
                if (colornoo == "Color1")
                {
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[0];
                    // Both materials get the same index, so the two parts of bus 5 always change
                    // together.
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[0];
                    PlayerPrefs.SetInt("Bus5Color", 1);

                }
                if (colornoo == "Color2")
                {
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[1];
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[1];
                    PlayerPrefs.SetInt("Bus5Color", 2);
                }
                if (colornoo == "Color3")
                {
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[2];
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[2];
                    PlayerPrefs.SetInt("Bus5Color", 3);
                }
                if (colornoo == "Color4")
                {
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[3];
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[3];
                    PlayerPrefs.SetInt("Bus5Color", 4);
                }
                if (colornoo == "Color5")
                {
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[4];
                    Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[4];
                    PlayerPrefs.SetInt("Bus5Color", 5);
                }
            }
            if (bus == 6)
            {
                if (colornoo == "Color1")
                {
                    Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[0];
                    PlayerPrefs.SetInt("Bus6Color", 1);

                }
                if (colornoo == "Color2")
                {
                    Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[1];
                    PlayerPrefs.SetInt("Bus6Color", 2);
                }
                if (colornoo == "Color3")
                {
                    Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[2];
                    PlayerPrefs.SetInt("Bus6Color", 3);
                }
                if (colornoo == "Color4")
                {
                    Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[3];
                    PlayerPrefs.SetInt("Bus6Color", 4);
                }
                if (colornoo == "Color5")
                {
                    Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[4];
                    PlayerPrefs.SetInt("Bus6Color", 5);
                }
            }
            if (bus == 7)
            {
                if (colornoo == "Color1")
                {
                    Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[0];
                    PlayerPrefs.SetInt("Bus7Color", 1);

                }
                if (colornoo == "Color2")
                {
                    Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture =Bus7MatColors[1];
                    PlayerPrefs.SetInt("Bus7Color", 2);
                }
                if (colornoo == "Color3")
                {
                    Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[2];
                    PlayerPrefs.SetInt("Bus7Color", 3);
                }
                if (colornoo == "Color4")
                {
                    Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[3];
                    PlayerPrefs.SetInt("Bus7Color", 4);
                }
                if (colornoo == "Color5")
                {
                    Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[4];
                    PlayerPrefs.SetInt("Bus7Color", 5);
                }
            }
            if (bus == 8)
            {
                if (colornoo == "Color1")
                {
                    Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[0];
                    PlayerPrefs.SetInt("Bus8Color", 1);

                }
                if (colornoo == "Color2")
                {
                    Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[1];
                    PlayerPrefs.SetInt("Bus8Color", 2);
                }
                if (colornoo == "Color3")
                {
                    Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[2];
                    PlayerPrefs.SetInt("Bus8Color", 3);
                }
                if (colornoo == "Color4")
                {
                    Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[3];
                    PlayerPrefs.SetInt("Bus8Color", 4);
                }
                if (colornoo == "Color5")
                {
                    Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[4];
                    PlayerPrefs.SetInt("Bus8Color", 5);
                }
            }
            


            // Reached for every owned colour, including a colour bought just above.
            print("change the bus color");
        }



    }
    private void SetUIResolution()
    {
        foreach (GUITexture texture in allTextures)
        {
            // Each inset value is scaled by the real screen size over the reference size. With
            // ScreenWidth 800 and an inset x of 200, DivideX is 4, and on a 1600-wide screen x
            // becomes 400. A zero inset gives an infinite float ratio and comes back as 0, with no
            // exception.
            DivideX = ScreenWidth / texture.pixelInset.x;
            DivideY = ScreenHeight / texture.pixelInset.y;
            DivideWidth = ScreenWidth / texture.pixelInset.width;
            DivideHeight = ScreenHeight / texture.pixelInset.height;
            texture.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
        }
    }
    void CheckBusNo()
    {

        // Every bus is hidden and only index bus-1 is shown, so buses needs at least as many
        // entries as the highest bus number.
        for (int i = 0; i < buses.Length; i++)
        {
            buses[i].gameObject.SetActive(false);
        }
        buses[bus - 1].gameObject.SetActive(true);
        // CheckLocks must run before the price label, which reads lockimg's state.
        // activeInHierarchy is also false while a parent is inactive.
        CheckLocks();
       if(lockimg.gameObject.activeInHierarchy)
        {
           Debug.Log("aaaa");
            // A locked bus 3 shows busprices[2].
            pricetext.text = busprices[bus-1].ToString();
        }
       if(!lockimg.gameObject.activeInHierarchy)
       {
           Debug.Log("bbbb");
           pricetext.text = "Available";
       }
        totcoinstext.text = tcoins.ToString();
    }
   
    /// <summary>
    /// Picks the action from the button's name string; a name that matches no case does nothing.
    /// SoundOn 0 plays the click sound once.
    /// </summary>
    public void BusFunctions( String name1)
    {
        if (name1 == "Play")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            // Invoke calls a method of this component by name, so the scene change happens half a
            // second after the click sound starts.
            Invoke("NextPage", 0.5f);
           
        }
        if (name1 == "Left")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            Invoke("Left", 0.5f);
           
        }
        if (name1 == "Right")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            Invoke("Right", 0.5f);
           
        }
        if (name1 == "Store")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            // The Store opens after a shorter delay of a quarter second.
            Invoke("Store",0.25f);
     
        }
        if (name1 == "UnlockAllBuses")
        {
            // Index 7 of InAppPurchaseManager.allSkus is passed to the purchase call; nothing in
            // this method unlocks a bus itself.
            GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
            print("unlockallbuses");
        }
        if (name1 == "One")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
           
            // Each colour button sets its colour and reruns CheckColorsLocks, so pressing an
            // unowned swatch spends 400 coins at once or opens the Store.
            colorpressed = "Color1";
            CheckColorsLocks();
        }
        if (name1 == "Two")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            colorpressed = "Color2";
            CheckColorsLocks();
        }
        if (name1 == "Three")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            colorpressed = "Color3";
            CheckColorsLocks();
        }
        if (name1 == "Four")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            colorpressed = "Color4";
            CheckColorsLocks();
        }
        if (name1 == "Five")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            colorpressed = "Color5";
            CheckColorsLocks();
        }
        if (name1 == "Back")
        {
            if (PlayerPrefs.GetInt("SoundOn") == 0)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
            }
            // Back loads LevelSelection at once, without the delay the other buttons use.
            Application.LoadLevel("LevelSelection");
        }
    }
    /// <summary>
    /// Buys the bus on show with tcoins. With a price of 1500 and 2000 coins, 500 is saved as
    /// TotalCoins and "BusN" is set to 1. A price above the balance opens the Store after a quarter
    /// second instead.
    /// </summary>
    public void Buy()
    {
        string lablname = "Bus" + bus.ToString();
        if (busprices[bus - 1] > tcoins)
        {
            Invoke("Store",0.25f);
        }
        else if (busprices[bus - 1] <= tcoins)
        {
            tcoins = tcoins - busprices[bus - 1];
            PlayerPrefs.SetInt("TotalCoins", tcoins);
        PlayerPrefs.SetInt(lablname, 1);
        // lockimg is hidden directly, and CheckLocks then also hides buyimg from the new "BusN"
        // value.
        lockimg.gameObject.SetActive(false);
        totcoinstext.text = tcoins.ToString();
        CheckLocks();
        }
    }
    void Left()
    {
        // Stops at bus 1, where Update also hides LeftBtn.
        if (bus > 1)
        {

            bus -= 1;
            CheckBusNo();
            OpenPatch();
            // After the switch every bus goes back to its first look, whatever colour was saved,
            // while colorpressed keeps its last value.
            busmaterial[0].color = Bus1Colors[0];
            Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[0];
            busmaterial[2].color = Bus3Colors[0];
            busmaterial[3].color = Bus4Colors[0];
            Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[0];
            Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[0];
            Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[0];
            Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[0];
            Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[0];
        }


    }
    void Right()
    {
        // The upper bound 8 is fixed here and in Update, so buses and colorpatch need at least
        // eight entries.
        if (bus < 8)
        {

            bus += 1;
            CheckBusNo();
            OpenPatch();
            busmaterial[0].color = Bus1Colors[0];
            Bus2Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus2MatColors[0];
            busmaterial[2].color = Bus3Colors[0];
            busmaterial[3].color = Bus4Colors[0];
            Bus5Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus5MatColors[0];
            Bus5Obj.gameObject.GetComponent<Renderer>().materials[1].mainTexture = Bus5MatColors1[0];
            Bus6Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus6MatColors[0];
            Bus7Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus7MatColors[0];
            Bus8Obj.gameObject.GetComponent<Renderer>().materials[0].mainTexture = Bus8MatColors[0];
        }
       
    }
    
    
	/// <summary>
	/// Runs every frame. The coin label is read from PlayerPrefs, so it also reflects colour
	/// purchases.
	/// </summary>
	void Update ()
    {
        totcoinstext.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        // Key "BusNColorM" hides BusNColorPrices[M-2], so "Bus1Color2" hides element 0. The tags
        // are only ever hidden here and never shown again.
        if (PlayerPrefs.GetInt("Bus1Color2") == 1)
        {
            Bus1ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus1Color3") == 1)
        {
            Bus1ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus1Color4") == 1)
        {
            Bus1ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus1Color5") == 1)
        {
            Bus1ColorPrices[3].gameObject.SetActive(false);
        }
        //bus 2
        if (PlayerPrefs.GetInt("Bus2Color2") == 1)
        {
            Bus2ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus2Color3") == 1)
        {
            Bus2ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus2Color4") == 1)
        {
            Bus2ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus2Color5") == 1)
        {
            Bus2ColorPrices[3].gameObject.SetActive(false);
        }
       //bus 3
        if (PlayerPrefs.GetInt("Bus3Color2") == 1)
        {
            Bus3ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus3Color3") == 1)
        {
            Bus3ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus3Color4") == 1)
        {
            Bus3ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus3Color5") == 1)
        {
            Bus3ColorPrices[3].gameObject.SetActive(false);
        }
        //bus 4 
        if (PlayerPrefs.GetInt("Bus4Color2") == 1)
        {
            Bus4ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus4Color3") == 1)
        {
            Bus4ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus4Color4") == 1)
        {
            Bus4ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus4Color5") == 1)
        {
            Bus4ColorPrices[3].gameObject.SetActive(false);
        }
        //bus 5
        if (PlayerPrefs.GetInt("Bus5Color2") == 1)
        {
            Bus5ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus5Color3") == 1)
        {
            Bus5ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus5Color4") == 1)
        {
            Bus5ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus5Color5") == 1)
        {
            Bus5ColorPrices[3].gameObject.SetActive(false);
        }
        //bus 6
        if (PlayerPrefs.GetInt("Bus6Color2") == 1)
        {
            Bus6ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus6Color3") == 1)
        {
            Bus6ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus6Color4") == 1)
        {
            Bus6ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus6Color5") == 1)
        {
            Bus6ColorPrices[3].gameObject.SetActive(false);
        }

        //Bus7
        if (PlayerPrefs.GetInt("Bus7Color2") == 1)
        {
            Bus7ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus7Color3") == 1)
        {
            Bus7ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus7Color4") == 1)
        {
            Bus7ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus7Color5") == 1)
        {
            Bus7ColorPrices[3].gameObject.SetActive(false);
        }
        //BUS 8
        if (PlayerPrefs.GetInt("Bus8Color2") == 1)
        {
            Bus8ColorPrices[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus8Color3") == 1)
        {
            Bus8ColorPrices[1].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus8Color4") == 1)
        {
            Bus8ColorPrices[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Bus8Color5") == 1)
        {
            Bus8ColorPrices[3].gameObject.SetActive(false);
        }
        // Escape on the screen calls ShowExit on the shared WebViewExit instance.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            WebViewExit.instance.ShowExit();
        }
        // The arrows follow the bus number every frame: bus 1 hides Left, bus 8 hides Right, and
        // numbers in between show both.
        if (bus <= 1)
        {
            LeftBtn.gameObject.SetActive(false);
        }
        if (bus > 1)
        {
            LeftBtn.gameObject.SetActive(true);
        }
        if (bus >= 8)
        {
            RightBtn.gameObject.SetActive(false);
        }
        if (bus < 8)
        {
            RightBtn.gameObject.SetActive(true);
        }
	}
    void NextPage()
    {
        // Only an unlocked bus can be played. Saving SelectedBusNo lets the next Start return to
        // this bus, and allowSceneActivation set to true lets the Loading scene open as soon as it
        // has loaded.
        if (!lockimg.gameObject.activeInHierarchy)
        {
            PlayerPrefs.SetInt("SelectedBusNo", bus);
            AsyncObj = Application.LoadLevelAsync("Loading");
            AsyncObj.allowSceneActivation = true;
            print("play");
        }
    }
    /// <summary>
    /// Called by name through Invoke from BusFunctions and Buy.
    /// </summary>
    void Store()
    {
        print("Store");
        Application.LoadLevel("Store");
    }
    void CheckLocks()
    {
        string laborname = "Bus" + bus.ToString();
        // A missing or non-positive "BusN" shows the lock and buy images, while 1 hides both; any
        // other value leaves them as they were.
        if (PlayerPrefs.GetInt(laborname) <= 0)
        {
            lockimg.gameObject.SetActive(true);
            buyimg.gameObject.SetActive(true);
        }

        if (PlayerPrefs.GetInt(laborname) == 1)
        {
            lockimg.gameObject.SetActive(false);
            buyimg.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern as CheckBusNo: hide every swatch panel, then show the one at bus-1.
    /// </summary>
    void OpenPatch()
    {
        for (int i = 0; i < colorpatch.Length; i++)
        {
            colorpatch[i].gameObject.SetActive(false);
        }
        colorpatch[bus-1].gameObject.SetActive(true);
    }
}
