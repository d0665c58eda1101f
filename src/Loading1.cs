/*
 * Writes default values for any preference keys not yet saved, sets the background music from
 * MusicOn, and plays the morph sprite animation. Other screens read these keys, so the defaults
 * give them a known starting state, and later runs keep whatever values the player has changed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading1 : MonoBehaviour {

	public static string levelname;
	public AsyncOperation AsynObj;
	public Image loading;
	public Text per;
	public Image morph;
	public Sprite[] morphimg;
	float fill;
	public GameObject StoreHeaderForLang;
	public Text LoadingText;
	public Text PleaseWait;
	public AudioClip ButtonActionSound;
	public AudioSource Audio;
	public AudioClip BgAudio;
	
	void Start ()
	{
		// Music, sound and control type get their defaults only on the first run.
		if(!PlayerPrefs.HasKey("MusicOn"))
		{
			PlayerPrefs.SetInt("MusicOn",0);
		}
		if(!PlayerPrefs.HasKey("SoundOn"))
		{
			PlayerPrefs.SetInt("SoundOn",0);
		}
		if(!PlayerPrefs.HasKey("ControltypeSelected"))
		{
			PlayerPrefs.SetInt("ControltypeSelected",1);
		}
	
		if(!PlayerPrefs.HasKey("IntroLevelIsDone"))
		{
			PlayerPrefs.SetInt("IntroLevelIsDone",0);
		}
		if(!PlayerPrefs.HasKey("SelectedBusNo"))
		{
			PlayerPrefs.SetInt("SelectedBusNo",1);
		}
		if(!PlayerPrefs.HasKey("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		if(!PlayerPrefs.HasKey("LanguageSelected"))
		{
			PlayerPrefs.SetInt("LanguageSelected",0);
		}
		// Only Bus1Color is checked, so all eight bus colours are seeded together whenever that
		// one key is missing.
		if(!PlayerPrefs.HasKey("Bus1Color"))
		{
			PlayerPrefs.SetInt("Bus1Color",1);
			PlayerPrefs.SetInt("Bus2Color",1);
			PlayerPrefs.SetInt("Bus3Color",1);
			PlayerPrefs.SetInt("Bus4Color",1);
			PlayerPrefs.SetInt("Bus5Color",1);
			PlayerPrefs.SetInt("Bus6Color",1);
			PlayerPrefs.SetInt("Bus7Color",1);
			PlayerPrefs.SetInt("Bus8Color",1);
		}
		
		
		
		
		
		Audio= this.gameObject.GetComponent<AudioSource>();
		Audio.clip=BgAudio;//Clip is set in the inspector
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
		
		if(PlayerPrefs.GetInt("SelectedLanguage")==1)
		{
			LoadingText.text="Loading..";
			LoadingText.fontSize=45;
			PleaseWait.text="Please wait..";
			PleaseWait.fontSize=45;
		}
		
		// Invoke schedules LoadLevel ten seconds later. Starting the coroutine by its name lets it
		// be stopped later with the same string.
		Invoke("LoadLevel",10);
		StartCoroutine("ChangeSprites");
		
	}
	 void LoadLevel() 
	{
		
	}
	IEnumerator ChangeSprites()
	{
		int i=0;
		// Each sprite in morphimg is shown for 0.025 s, so 40 sprites play in one second. The last
		// sprite stays on screen after the loop ends.
		while(i<morphimg.Length)
		{
			yield return new WaitForSeconds(0.025f);
			morph.GetComponent<Image>().sprite=morphimg[i];
		i++;
		}
	}
	
	
	void Update ()
	{
	
	}
}
