/*
 * Fills a progress bar over about 2.5 s, then loads a scene. It loads the intro level until
 * IntroLevelIsDone is above zero, and otherwise the "Level" scene for the saved SelectedLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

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
	float dummyProgress;
	
	void Start ()
	{	
		dummyProgress = 0;
		// timeScale is set to 1 so that progress driven by Time.deltaTime advances even if an
		// earlier scene paused time.
		Time.timeScale = 1;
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
			levelname="IntroLevel";
		}
		if(PlayerPrefs.GetInt("IntroLevelIsDone")>0)
		{
			levelname="Level" + PlayerPrefs.GetInt("SelectedLevel");
		}
			
		
		
		
	
	}
	 void LoadLevel() 
	{
	}
	
	
	void Update ()
	{
		  if (dummyProgress < 100)
                {
                    // At 40 units per second, progress reaches 100 after about 2.5 s.
                    dummyProgress += Time.deltaTime * 40;
                }
                if (dummyProgress >= 100)
                {
                    dummyProgress = 100;
                    Application.LoadLevel(levelname);
					
                }
                // The cast truncates before scaling, so the bar moves in whole-percent steps; for
                // example, 57.9 gives a fill of 0.57.
                loading.gameObject.GetComponent<Image>().fillAmount=(int)dummyProgress * 0.01f;

                per.text = ((int)dummyProgress).ToString();
	}
}
