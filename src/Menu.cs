/*
 * Drives the main menu scene: Start sets up ads, Play Games sign-in, background music and default
 * PlayerPrefs, then UI buttons call MenuMethod and SettingsMethod with a string name. Sound, music
 * and control-type choices are kept in PlayerPrefs, where "MusicOn" and "SoundOn" use 0 for on and
 * 1 for off, so a missing key reads as on. Actions that change the scene or panel play a click
 * clip first and then run through Invoke half a second later. Sign-in events from GPGManager are
 * handled only while the component is enabled, and they refresh which Google button is shown.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Prime31;
using System.Runtime.CompilerServices;

public class Menu : MonoBehaviour {

	/// <summary>
	/// Static, so the values persist across scene loads; Start reads them again from the "sound"
	/// and "music" strings each time.
	/// </summary>
	public static bool sound=true;
	public static bool music=true;
	public GameObject menupanel;
	public GameObject settingspanel;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject musicon;
	public GameObject musicoff;

	public GameObject[] modes;
	public int controlselected=1;

	public AsyncOperation AsyncObj=null;

	public GameObject ForOtherLangSettings;
	public Text GameBy;
	public Text CopyRights;
	public Text Steering;
	public Text Sound;
	public Text Music;
	public Text SettingsText;
	public GameObject NoAdsForLang;
	public GameObject NoAdsForLang1;
	public Text NoAdsText;


	private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

	public AudioClip ButtonActionSound;
	public AudioSource Audio;
	public AudioClip BgAudio;

	public GameObject gsignin;
	public GameObject gsignout;


	public GameObject QuitObj;

	/// <summary>
	/// Static for the whole session: once Start has asked to authenticate, later loads of the menu
	/// do not ask again.
	/// </summary>
	public static bool testSignin;


	/// <summary>
	/// Each subscription to GPGManager's static events is removed again in OnDisable, so a disabled
	/// or destroyed menu no longer receives them.
	/// </summary>
	void OnEnable() { 
		GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
		GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
	}


	void HandleauthenticationFailedEvent (string obj)
	{
		Debug.Log("Authentication failed :: "+obj);
	}

	void OnDisable() {
		GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
		GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
	}

	
	void HandleauthenticationSucceededEvent (string obj)
	{
		CheckGoogleSignin();
	}

	public void CheckGoogleSignin()
	{
		// Exactly one of the two buttons is shown: sign-out when signed in, sign-in otherwise.
		gsignout.gameObject.SetActive (PlayGameServices.isSignedIn ());
		gsignin.gameObject.SetActive (!PlayGameServices.isSignedIn ());
	}
	void Start () {

		if (!Advertisement.isInitialized) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}

		// This always writes 1, so the SelectedLanguage check further down hides
		// ForOtherLangSettings on every start.
		PlayerPrefs.SetInt ("SelectedLanguage",1);
		QuitObj.gameObject.SetActive(false);

		if(!PlayerPrefs.HasKey("SelectedBusNo"))
		{
			PlayerPrefs.SetInt ("SelectedBusNo",1);
		}
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
		}


		if(!testSignin)
		if (!PlayGameServices.isSignedIn ()) {
			PlayGameServices.authenticate(); testSignin=true;
		}

		if(PlusButtonsAPIExample.mee)
		{
			PlusButtonsAPIExample.mee.ShoweButtons ();
		}

		Audio=GetComponent<AudioSource>();
		Audio.clip=BgAudio;
		// GetInt returns 0 for a key that was never set, so music plays on a first run.
		if(PlayerPrefs.GetInt("MusicOn")==0){
			Debug.Log("Playing the sound");
			Audio.Play();
		}
		if(PlayerPrefs.GetInt("MusicOn")==1){
			Debug.Log("Not Playing the sound");
			Audio.Stop();
		}	
		if(!PlayerPrefs.HasKey("IntroLevelIsDone")){
			
			PlayerPrefs.SetInt("IntroLevelIsDone",0);
		}
		if(!PlayerPrefs.HasKey("SelectedBusNo")){
			PlayerPrefs.SetInt("SelectedBusNo",1);
		}

		if(!PlayerPrefs.HasKey("UnlockedLevels")){
			
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		settingspanel.gameObject.SetActive(false);
		
		// On a first run InitialPrefs reads 0, so both strings are stored as "true" and bool.Parse
		// below has a value to read.
		if(PlayerPrefs.GetInt("InitialPrefs")<=0)
		{
			PlayerPrefs.SetInt("InitialPrefs",1);
			PlayerPrefs.SetString("music","true");
			PlayerPrefs.SetString("sound","true");
		}
		
		sound=bool.Parse(PlayerPrefs.GetString("sound"));
		music=bool.Parse(PlayerPrefs.GetString("music"));


		if(PlayerPrefs.GetInt("SelectedLanguage")==1)
		{
			ForOtherLangSettings.gameObject.SetActive(false);
		}



		if(!PlayerPrefs.HasKey("ControltypeSelected"))
		{
			PlayerPrefs.SetInt ("ControltypeSelected",1);
		}
		// This runs after the default above, so CheckModes finds type 1 on a first run.
		CheckModes ();
		
		
		
	}
	
	/// <summary>
	/// Hides every entry in modes, then shows modes[0] for control type 1 or modes[1] for type 2;
	/// any other stored value leaves them all hidden. The array needs at least two entries.
	/// </summary>
	void CheckModes()
	{
		Debug.Log (controlselected);
		for(int a=0;a<modes.Length;a++)
		{
			modes[a].gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt ("ControltypeSelected") == 1) {
			Debug.Log ("LeftRight");
			modes[0].gameObject.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("ControltypeSelected")==2)
		{
			Debug.Log ("Steering");
			modes[1].gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Writes the music flag to both "MusicOn" (0 on, 1 off) and the "music" string, swaps the
	/// on/off icons, then starts or stops the background clip from the stored value. For example,
	/// music false gives MusicOn 1, which leads to Audio.Stop().
	/// </summary>
	void CheckMusic()
	{
		if (music) {
			PlayerPrefs.SetInt("MusicOn",0);
			musicon.gameObject.SetActive (true);
			musicoff.gameObject.SetActive (false);
			PlayerPrefs.SetString ("music", music.ToString ());
			print (music);
		}
		if (!music) {
			PlayerPrefs.SetInt("MusicOn",1);
			musicon.gameObject.SetActive (false);
			musicoff.gameObject.SetActive (true);
			PlayerPrefs.SetString ("music", music.ToString ());
			print (music);
		}
		if(PlayerPrefs.GetInt("MusicOn")==0){
			Debug.Log("Playing the sound");
			Audio.Play();
		}
		if(PlayerPrefs.GetInt("MusicOn")==1){
			Debug.Log("Not Playing the sound");
			Audio.Stop();
		}	
	}
	
	/// <summary>
	/// Follows the same pattern for sound effects, but it only stores the flags and swaps the
	/// icons; the click clips elsewhere read "SoundOn" to decide whether to play.
	/// </summary>
	void CheckSound()
	{
		if (sound) {
			PlayerPrefs.SetInt("SoundOn",0);
			soundon.gameObject.SetActive (true);
			soundoff.gameObject.SetActive (false);
			PlayerPrefs.SetString ("sound", sound.ToString ());
			print (sound);
		}
		if (!sound) {
			PlayerPrefs.SetInt("SoundOn",1);
			soundon.gameObject.SetActive (false);
			soundoff.gameObject.SetActive (true);
			PlayerPrefs.SetString ("sound", sound.ToString ());
			
			print (sound);
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {

		// On Android the back button arrives as Escape, and the exit prompt is handed to
		// WebViewExit.instance.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			WebViewExit.instance.ShowExit();
		}
	}
	
	
	
	/// <summary>
	/// Picks the next scene from IntroLevelIsDone: 0 loads "Loading", 1 loads "LevelSelection", and
	/// any other value loads nothing.
	/// </summary>
	void NextPage()
	{
		if(PlayerPrefs.GetInt("IntroLevelIsDone")==0){
			AsyncObj=Application.LoadLevelAsync("Loading");
			AsyncObj.allowSceneActivation=true;
		}
		if(PlayerPrefs.GetInt("IntroLevelIsDone")==1){
			AsyncObj=Application.LoadLevelAsync("LevelSelection");
			AsyncObj.allowSceneActivation=true;
		}
	}
	
	void CallStore()
 	{
		Application.LoadLevel ("Store");
	}
	/// <summary>
	/// Each name is matched exactly and on its own, and an unknown name does nothing. Play, Store
	/// and SettingsButton hide PlusButtonsAPIExample's buttons and delay the real action by 0.5 s
	/// through Invoke, so the click clip has started before the scene or panel changes.
	/// </summary>
	public void MenuMethod(string name1)
	{
		if (name1=="Play") {
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			if(PlusButtonsAPIExample.mee)
			{
				PlusButtonsAPIExample.mee.HideButtons();
			}
			// Invoke finds NextPage by its name string, so renaming the method stops this call
			// without any compile error.
			Invoke("NextPage",0.5f);
		}
		
		if (name1 == "LeaderBoard") {
			GSConfig.ShowLeaderBoard ();
			print ("LeaderBoard");
		}
		
		if (name1 == "Achievements") {
			GSConfig.ShowAchievements ();
			print ("Achievements");
		}

		if (name1 == "Yes") {
			
			Application.Quit();
		}
		
		if (name1 == "No") {
			QuitObj.gameObject.SetActive(false);
		}
		if (name1 == "Store") {
			print ("store");
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			if(PlusButtonsAPIExample.mee)
			{
				PlusButtonsAPIExample.mee.HideButtons();
			}
			Invoke("CallStore",0.5f);
		}
		
		if (name1 == "SettingsButton") {
			if(PlusButtonsAPIExample.mee)
			{
				PlusButtonsAPIExample.mee.HideButtons();
			}
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}

			Invoke("ShowSettingsPanel",0.5f);
		}
		

		if (name1 == "Gplus") {
			if (!PlayGameServices.isSignedIn ()) {
				PlayGameServices.authenticate();
			}
			print ("Gplus");
		}


		if (name1 == "Gout") {
			// After signing out, the PGSSignedIn key is removed and the buttons are refreshed 1 s
			// later rather than at once.
			PlayGameServices.signOut();
			PlayerPrefs.DeleteKey("PGSSignedIn");
			Invoke("CheckGoogleSignin",1f);


			print ("Gplus");
		}
		
		
		if (name1 == "FBShare") {
			print ("fb");
		}
		if (name1 == "moregames") {
			Application.OpenURL("market://search?q=pub:Sample Studio");
			print ("moregames");
		}


		if (name1 == "remnoveads") {
			// Buys the first SKU in InAppPurchaseManager.allSkus, the same one that Store's Buy1
			// uses.
			GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
			print ("remnoveads");
		}
		
	}

	void CallSelectLang()
	{
		Application.LoadLevel ("SelectLanguage");
	}

	/// <summary>
	/// Counterpart of MenuMethod for the settings panel. The sound and music names flip the static
	/// flag and then store it through CheckSound or CheckMusic, while Left and Right store control
	/// type 1 or 2 and refresh the mode indicators at once.
	/// </summary>
	public void SettingsMethod(string name1)
	{
		if (name1 == "SelectLanguage") {

			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}			
			Invoke("CallSelectLang",0.5f);
		}
		
		if (name1 == "soundbutton") {
		
			// The click plays according to the state before the toggle, so turning sound on is
			// silent and turning it off still clicks.
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			sound=!sound;
			CheckSound();
		}
		if (name1 == "musicbutton") {
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			music=!music;
			CheckMusic();
		}
		if (name1 == "close") {
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			Invoke("HideSettingsPanel",0.5f);
		}
		
		if (name1 == "Left") {
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			PlayerPrefs.SetInt("ControltypeSelected",1);
			CheckModes ();
		}
		
		if (name1 == "Right") {
			if(PlayerPrefs.GetInt("SoundOn")==0){
				GetComponent<AudioSource>().PlayOneShot(ButtonActionSound);
			}
			PlayerPrefs.SetInt("ControltypeSelected",2);
			CheckModes ();
		}
		
		
	}
	
	void ShowSettingsPanel()
	{
		settingspanel.gameObject.SetActive(true);
		menupanel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Reverses ShowSettingsPanel and brings back PlusButtonsAPIExample's buttons, which the
	/// settings button hid.
	/// </summary>
	void HideSettingsPanel()
	{
		settingspanel.gameObject.SetActive(false);
		menupanel.gameObject.SetActive(true);
		if(PlusButtonsAPIExample.mee)
		{
			PlusButtonsAPIExample.mee.ShoweButtons();
		}
	}
	
	void ShowAd()
	{
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}
	
	void ShareToFacebook(string linkParameter,string nameParameter,string captionParameter,string descriptionParameter,string redirectParameter){
		// Each parameter is URL-escaped before it is appended as a query value to the feed dialog
		// address.
		Application.OpenURL(FACEBOOK_URL
		                            + "?app_id=" + FACEBOOK_APP_ID
		                            + "&link=" + WWW.EscapeURL(linkParameter)
		                            + "&name=" + WWW.EscapeURL(nameParameter)
		                            + "&caption=" + WWW.EscapeURL(captionParameter)
		                            + "&description=" + WWW.EscapeURL(descriptionParameter)
		                            + "&redirect_uri=" + WWW.EscapeURL(redirectParameter)
		                            );
	}
	
}
