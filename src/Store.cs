/*
 * Runs the in-app store scene. Price labels are filled from PlayerPrefs strings keyed by each SKU
 * in InAppPurchaseManager.allSkus, and the buttons call StoreMethods with Buy1 to Buy6 to start a
 * Google purchase of SKUs 0 to 5. Escape or Close go back to Menu. Background music follows the
 * same "MusicOn" value as the menu, where 0 plays and 1 stops it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Store : MonoBehaviour {
	public GameObject t1;
	public GameObject t2;
	public Text[] BuyPrices;

	public AudioClip ButtonActionSound;
	public AudioSource Audio;
	public AudioClip BgAudio;
		// Use this for initialization
	void Start () {



		CheckPrices ();

		Audio=GetComponent<AudioSource>();
		Audio.clip=BgAudio;
		if(PlayerPrefs.GetInt("MusicOn")==0){
			Debug.Log("Playing the sound");
			Audio.Play();
		}
		if(PlayerPrefs.GetInt("MusicOn")==1){
			Debug.Log("Not Playing the sound");
			Audio.Stop();
		}	
	}
	
	
	void Awake()
	{
		// Awake runs before Start, so the prices are filled once (and the click clip may sound)
		// before Start fills them again.
		Left ();
	}
	
	void CheckPrices()
	{
		// Label i shows the stored price of SKU i, so allSkus needs at least as many entries as
		// BuyPrices.
		for(int i=0;i<BuyPrices.Length;i++){
			BuyPrices[i].text=PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i]);
		}
	}
	
	public void Left()
	{
		if(PlayerPrefs.GetInt("SoundOn")==0){
			GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
		}
		CheckPrices ();
		
	}
	
	public void Right()
	{if(PlayerPrefs.GetInt("SoundOn")==0){
			GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
		}
		CheckPrices ();
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{	
			Application.LoadLevel("Menu");
		}
	}
	
	
	
	public void StoreMethods(string name1)
	{
		if (name1 == "Buy1") {
			
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
			print ("buy1");
		}
		
		if (name1 == "Buy2") {
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
			print ("buy2");
		}
		if (name1 == "Buy3") {
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
			print ("buy3");
		}
		if (name1 == "Buy4") {
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
			print ("buy4");
		}
		if (name1 == "Buy5") {
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[4]);
			print ("buy5");
		}
		if (name1 == "Buy6") {
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
			print ("buy6");
		}
		
		if (name1 == "Close") {
			
			Application.LoadLevel("Menu");
		}
	}
	
}
