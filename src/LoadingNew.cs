/*
 * Starts loading the SelectLanguage scene in the background with activation held back. The scene
 * is released only once the sprite animation has driven the fill bar to full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingNew : MonoBehaviour {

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
		if(PlayerPrefs.GetInt("IntroLevelIsDone")==0)
		{
			levelname="Test";
		}
		if(PlayerPrefs.GetInt("IntroLevelIsDone")>0)
		{
			levelname="Test";
		}
			
		AsynObj=Application.LoadLevelAsync("SelectLanguage");
		// With allowSceneActivation false, the load stops short of switching scenes until
		// ChangeSprites sets it to true.
		AsynObj.allowSceneActivation=false;
		
		Invoke("LoadLevel",10);
		StartCoroutine("ChangeSprites");
		
	}
	 void LoadLevel() 
	{
		
	}
	IEnumerator ChangeSprites()
	{
		int i=0;
		while(i<morphimg.Length)
		{
			yield return new WaitForSeconds(0.025f);
			morph.GetComponent<Image>().sprite=morphimg[i];
			// The percent text is i/2 in integer division, so i = 150 shows 75%. Since fill is
			// i*0.005, the bar reaches 1 at i = 200, which means activation needs morphimg to hold
			// at least 201 sprites.
			per.text=(i/2).ToString()+"%";
			fill=i*0.005f;
			loading.GetComponent<Image>().fillAmount=fill;
			if(fill>=1)
			{
				AsynObj.allowSceneActivation=true;
			
			}
		i++;
		}
	}
	
	
	void Update ()
	{
	
	}
}
