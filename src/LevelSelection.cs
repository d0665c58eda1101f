/*
 * Drives the level-select screen. On start it seeds the unlocked and selected level preferences,
 * gives every level past the unlocked count the lock sprite, and chooses which of two page panels
 * to show. OpenLevel treats a button as locked by comparing its sprite with lockimg, so CheckLocks
 * has to run before clicks are handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public static int level=1;
	public string lvname;
	public Sprite lockimg;
	public Image[] levels;
	public AsyncOperation AsyncObj;
	public GameObject StoreHeaderForLang;
	public Text StoreText;
	public GameObject UpgOBj;
	public AudioClip ButtonActionSound;
	public AudioSource Audio;
	public AudioClip BgAudio;
	public GameObject Panel1;
	public GameObject Panel2;
	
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
		UpgOBj.gameObject.SetActive(false);
		if(!PlayerPrefs.HasKey("SelectedLevel"))
		{
			PlayerPrefs.SetInt("SelectedLevel",1);
		}
		if(!PlayerPrefs.HasKey("UnlockedLevels"))
		{
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		level=PlayerPrefs.GetInt("UnlockedLevels");
		
		
		
		// The selected level is reset to the highest unlocked one on every visit.
		PlayerPrefs.SetInt("SelectedLevel",PlayerPrefs.GetInt("UnlockedLevels"));
		Debug.Log(PlayerPrefs.GetInt("SelectedLevel"));
		
		CheckLocks();
		
		
		// The upgrade prompt appears for even unlocked counts above 3, such as 4, 6 or 8, but not
		// for 5 or 2.
		if(PlayerPrefs.GetInt("UnlockedLevels")>3&&PlayerPrefs.GetInt("UnlockedLevels")%2==0)
		{
			Debug.Log("aaaaaaaaaa");
			UpgOBj.gameObject.SetActive(true);
		}
		
		// Players with more than 15 levels unlocked land on the second page directly.
		if(PlayerPrefs.GetInt("UnlockedLevels")>15)
		{
			Panel2.SetActive(true);
			Panel1.SetActive(false);
		}
		else
		{
			Panel2.SetActive(false);
			Panel1.SetActive(true);
		}
		
	}

	void CheckLocks()
	{
		
		// Array index i is level i+1, so starting at the unlocked count locks exactly the levels
		// past it. For example, UnlockedLevels 3 locks indexes 3 onward, which are levels 4 and
		// up. If the count is at least the array length, nothing is locked.
		for(int i=PlayerPrefs.GetInt("UnlockedLevels");i<levels.Length;i++)
		{
			levels[i].GetComponent<Image>().sprite=lockimg;
		
		}
		
	}
	public void OpenLevel(GameObject name1)
	{
		
		for(int i=0;i<levels.Length;i++)
		{
			
			// A level opens only when the clicked object matches a button, that button is
			// unlocked, and the upgrade prompt is hidden.
			if(name1==levels[i].gameObject&&levels[i].GetComponent<Image>().sprite!=lockimg&&!UpgOBj.gameObject.activeInHierarchy)
			{
				print(i+1);
				PlayerPrefs.SetInt("SelectedLevel",i+1);
				Application.LoadLevel("BusSelection");
				
			}
		}
	}
	
	public void LevelFunctions(string name1)
	{
		if(name1 == "Home")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			Debug.Log("Home");
			Invoke("HomePage",0.10f);
		}
		if(name1 == "UnlockLevels")
		{
				// Index 6 of allSkus is the product passed to the purchase call.
				GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
				print("Inapp purchase");
		}
		if(name1 == "UPClose")
		{
			if(PlayerPrefs.GetInt("SoundOn")==0)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			print("Close");
			Invoke("UPcloseAction",0.50f);
		}
		if(name1 == "Upgrade")
		{
			Application.LoadLevel("BusSelection");

		}
		
	}
	
	public void NextPanel()
	{
		if(!Panel2.activeInHierarchy)
		{
			Panel1.SetActive(false);
			Panel2.SetActive(true);
		}
	}
	
	public void PrevPanel()
	{
		if(!Panel1.activeInHierarchy)
		{
			Panel1.SetActive(true);
			Panel2.SetActive(false);
		}
	}
	
	void UPcloseAction()
	{
		UpgOBj.gameObject.SetActive(false);
		
	}
	void HomePage()
	{
		AsyncObj=Application.LoadLevelAsync("Menu");
		AsyncObj.allowSceneActivation=true;
		
	}
	void NextPage()
	{
		print("got to next page");
		AsyncObj=Application.LoadLevelAsync("BusSelection");
		AsyncObj.allowSceneActivation=true;
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			WebViewExit.instance.ShowExit();
		
		}
	}
}
