/*
 * Shows the level-failed screen. On wake it starts background music according to the saved MusicOn
 * preference, picks one of two message variants at random, and reveals either the time-out panel
 * or the crash panel based on the saved LevelFailCond value. Start then animates the buttons in
 * sequence. FailedFunctions routes button presses to scene loads, which run after a short Invoke
 * delay so the click sound can be heard first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LevelFailed : MonoBehaviour {
	public Image home;
	public Image moregames;
	public Image retry;
	public Text maintext;
	public Text failedtext;
	public int failedtype;
	public GameObject StoreHeaderForLang;
	public Text StoreText;
	public GameObject ForTime;
	public GameObject ForCrash;
	public GameObject Eng1Type1;
	public GameObject Eng2Type1;
	public GameObject Arb1Type1;
	public GameObject Arb2Type1;
	public GameObject Jpn1Type1;
	public GameObject Jpn2Type1;
	public GameObject Frnch1Type1;
	public GameObject Frnch2Type1;
	public GameObject Fin1Type1;
	public GameObject Fin2Type1;
	public GameObject Ger1Type1;
	public GameObject Ger2Type1;
	public GameObject Ita1Type1;
	public GameObject Ita2Type1;
	public GameObject Nor1Type1;
	public GameObject Nor2Type1;
	public GameObject Swe1Type1;
	public GameObject Swe2Type1;
	public GameObject Dut1Type1;
	public GameObject Dut2Type1;
	public GameObject Eng1Type2;
	public GameObject Eng2Type2;
	public GameObject Arb1Type2;
	public GameObject Arb2Type2;
	public GameObject Jpn1Type2;
	public GameObject Jpn2Type2;
	public GameObject Frnch1Type2;
	public GameObject Frnch2Type2;
	public GameObject Fin1Type2;
	public GameObject Fin2Type2;
	public GameObject Ger1Type2;
	public GameObject Ger2Type2;
	public GameObject Ita1Type2;
	public GameObject Ita2Type2;
	public GameObject Nor1Type2;
	public GameObject Nor2Type2;
	public GameObject Swe1Type2;
	public GameObject Swe2Type2;
	public GameObject Dut1Type2;
	public GameObject Dut2Type2;
	public int RandomNum;
	public AudioSource Audio;
	public AudioClip BgAudio;
	public AudioClip ButtonActionSound;
	public AudioClip ButtonActionSound1;
	/// <summary>
	/// ShowAd runs 0.2 s after Awake through Invoke. Each call is guarded by a check on the static
	/// instance, so the screen still runs when those objects are absent.
	/// </summary>
	void ShowAd()
	{
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);// for event
		if(PlusButtonsAPIExample.mee)
			PlusButtonsAPIExample.mee.HideButtons();
	}
	
	void Awake ()
	{
		Invoke("ShowAd",0.2f);
		Audio= this.gameObject.GetComponent<AudioSource>();
		Audio.clip=BgAudio;//Clip is set in the inspector
		// A MusicOn value of 0 means music on and 1 means off; any other value leaves the audio
		// source as it was.
		if(PlayerPrefs.GetInt("MusicOn")==0)
		{
			Debug.Log("Playing the sound");
			Audio.Play();	
		}
		if(PlayerPrefs.GetInt("MusicOn")==1)
		{
			Debug.Log("Not Playing the sound");
			Audio.Stop();	
		}
		
		// Random.Range with int bounds excludes the upper bound, so RandomNum is 0 or 1 and picks
		// one of the two message variants below.
		RandomNum=Random.Range(0,2);
		
		
		
		
		// LevelFailCond 1 selects the time-out panel and 2 the crash panel. Any other value leaves
		// both panels and all variants in their scene state. Only the English variants are
		// switched on here.
		if(PlayerPrefs.GetInt("LevelFailCond")==1)
		{
			Debug.Log("Time");
			ForTime.gameObject.SetActive(true);
			ForCrash.gameObject.SetActive(false);
			if(RandomNum==0)
			{
				Eng1Type1.gameObject.SetActive(true);
			}
			if(RandomNum==1)
			{
				Eng2Type1.gameObject.SetActive(true);
			}
		}
		
		if(PlayerPrefs.GetInt("LevelFailCond")==2)
		{
			Debug.Log("Crash");
			ForTime.gameObject.SetActive(false);
			ForCrash.gameObject.SetActive(true);
			if(RandomNum==0)
			{
				Eng1Type2.gameObject.SetActive(true);
			}
			if(RandomNum==1)
			{
				Eng2Type2.gameObject.SetActive(true);
			}
		}
		
	
	}
	
	/// <summary>
	/// The home button scales to full size over 0.3 s, and more games follows after a 0.3 s delay.
	/// Retry stays hidden until both finish at 0.6 s, then grows in from five times its size.
	/// </summary>
	IEnumerator Start () 
	{
		
		retry.gameObject.SetActive(false);
		iTween.ScaleTo(home.gameObject,iTween.Hash("x",1,"y",1,"time",0.30));
		iTween.ScaleTo(moregames.gameObject,iTween.Hash("x",1,"y",1,"delay",0.3,"time",0.30));
		yield return new WaitForSeconds(0.60f);
		retry.gameObject.SetActive(true);
		iTween.ScaleFrom(retry.gameObject,iTween.Hash("x",5,"y",5,"time",0.30));
		yield return new WaitForSeconds(0.15f);
		
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			WebViewExit.instance.ShowExit();
		
		}
	}
	
	/// <summary>
	/// name1 comes from the button's event string. Matching is exact and case-sensitive, so an
	/// unknown name does nothing.
	/// </summary>
	public void FailedFunctions(string name1)
	{
		if(name1 == "Home")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			print("Home");
			// The 0.5 s delay lets the click clip play before the scene change unloads this
			// object.
			Invoke("HomePage",0.50f);
		}
		if(name1 == "Retry")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			Invoke("RetryPage",0.20f);
		}
		if(name1 == "moregames")
		{
			
			Application.OpenURL("market://search?q=pub:Sample Studio");
		}
		
	}
	void HomePage()
	{
		print("Home");
		Application.LoadLevel("Menu");
	}
	void RetryPage()
	{
		print("Retry");
		// Builds the scene name from the saved level number; for example, SelectedLevel 4 loads
		// "Level4".
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("SelectedLevel"));
	}
}
