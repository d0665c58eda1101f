/*
 * Drives an in-game bus HUD. UI buttons send a string command to NewBtnActions, which switches
 * drive and reverse through the DriveMode PlayerPrefs key, pauses and resumes by toggling the
 * pause panel and Time.timeScale, plays the horn, reloads or leaves the scene, and toggles the
 * indicators and headlights. Bus-specific lights are chosen by the SelectedBusNo PlayerPrefs value
 * (1 to 8). Update finds the selected bus's light objects by name and resyncs the drive icons from
 * DriveMode every frame. Indicator blinking runs through InvokeRepeating on LeftIndicator or
 * RightIndicator, which share CountForIndi to alternate light intensity.
 */
using UnityEngine;

public class InGameUiController : MonoBehaviour {

	/// <summary>
	/// Supplies the AudioSource and the RCCCarCamera horn clip for the Horn action. While null,
	/// Update looks it up by name every frame.
	/// </summary>
	public GameObject CameraOBj;

	/// <summary>
	/// Drive/reverse icon pairs. Start and Update show GreenDrive with RedRev when DriveMode is 1,
	/// and RedDrive with GreenRev when it is 0.
	/// </summary>
	public GameObject GreenDrive;
	public GameObject RedDrive;

	public GameObject GreenRev;
	public GameObject RedRev;

	/// <summary>
	/// On/Off HUD pairs for each indicator. Every toggle in NewBtnActions sets the two objects of a
	/// pair to opposite states.
	/// </summary>
	public GameObject RightIndicatorOn;
	public GameObject RightIndicatorOff;

	public GameObject LeftIndicatorOn;
	public GameObject LeftIndicatorOff;

	/// <summary>
	/// Headlight button icons, swapped according to LightBool in the Light action.
	/// </summary>
	public GameObject LightOn;
	public GameObject LightOff;


	/// <summary>
	/// Per-bus indicator objects whose Light intensity is switched between 0 and 1. Only the pair
	/// matching SelectedBusNo is touched, and Update fills an unassigned pair by name.
	/// </summary>
	public GameObject Bus1LeftInd;
	public GameObject Bus1RightInd;

	public GameObject Bus2LeftInd;
	public GameObject Bus2RightInd;

	public GameObject Bus3LeftInd;
	public GameObject Bus3RightInd;

	public GameObject Bus4LeftInd;
	public GameObject Bus4RightInd;

	public GameObject Bus5LeftInd;
	public GameObject Bus5RightInd;


	public GameObject Bus6LeftInd;
	public GameObject Bus6RightInd;

	public GameObject Bus7LeftInd;
	public GameObject Bus7RightInd;

	public GameObject Bus8LeftInd;
	public GameObject Bus8RightInd;

	/// <summary>
	/// Extra horn clip, played through this object's own AudioSource only while the loaded scene is
	/// IntroLevel.
	/// </summary>
	public AudioClip HornSoundIntroLevel;

	/// <summary>
	/// The pause panel's active state is what the Escape handler in Update reads to decide between
	/// pausing and resuming.
	/// </summary>
	public GameObject PauseObj;

	/// <summary>
	/// Headlight objects by bus number: LightObj for bus 1, LightObj2 for bus 2, up to LightObj8.
	/// The Light action activates or deactivates the one for the selected bus.
	/// </summary>
	public GameObject LightObj;
	public GameObject LightObj2;
	public GameObject LightObj3;
	public GameObject LightObj4;
	public GameObject LightObj5;
	public GameObject LightObj6;
	public GameObject LightObj7;
	public GameObject LightObj8;
	public GameObject LightObj9;
	public GameObject LightObj10;

	/// <summary>
	/// Toggle states for the two indicators and the headlights. NewBtnActions flips them and Start
	/// clears them.
	/// </summary>
	public bool leftIndBool;
	public bool RightIndBool;
	public bool LightBool;

	/// <summary>
	/// Tick counter shared by LeftIndicator and RightIndicator and never reset, so the phase in
	/// which a new blink starts depends on earlier ticks.
	/// </summary>
	public int CountForIndi;


	/// <summary>
	/// Looked up by name in Update while null.
	/// </summary>
	public GameObject Buttons;
	public GameObject Buttons1;
	public GameObject Buttons2;

	/// <summary>
	/// Single entry point for HUD buttons. The string is compared against each command in turn, so
	/// an unknown string does nothing.
	/// </summary>
	public void NewBtnActions(string BtnAction){

		// Only writes the PlayerPrefs key; the icons change on the next Update, which reads
		// DriveMode back.
		if (BtnAction == "DriveActiv") {

			Debug.Log ("DriveMode");
			PlayerPrefs.SetInt("DriveMode",1);

		}

		if (BtnAction == "RevActiv") {

			PlayerPrefs.SetInt("DriveMode",0);
			Debug.Log ("Reverse");

		}



		if (BtnAction == "Pause") {


			Debug.Log ("Pause");
			PauseBtnAction ();
		}

		if (BtnAction == "Horn") {

			// The camera horn plays in every scene; in IntroLevel the extra clip is layered on top
			// rather than replacing it.
			CameraOBj.gameObject.GetComponent<AudioSource> ().PlayOneShot (CameraOBj.gameObject.GetComponent<RCCCarCamera> ().HornSound);
			if (Application.loadedLevelName == "IntroLevel") {
				this.gameObject.GetComponent<AudioSource> ().PlayOneShot (HornSoundIntroLevel);
				Debug.Log ("Horn");
			}
		}

		// Undoes PauseBtnAction. The Escape key in Update does the same when the panel is already
		// active.
		if (BtnAction == "Resume") {

			Time.timeScale = 1;
			PauseObj.gameObject.SetActive (false);
		}


		if (BtnAction == "Home") {

			// Time.timeScale is global and survives a scene load, so it is restored to 1 before
			// leaving; otherwise the menu would start frozen after a pause.
			Time.timeScale = 1;

			Debug.Log ("Home");

			Application.LoadLevel ("Menu");		
		}


		if (BtnAction == "Retry") {

			Time.timeScale = 1;
			Debug.Log ("Retry");
			// Reloads the currently loaded scene by name, again after restoring timeScale so the
			// reloaded scene is not frozen.
			Application.LoadLevel(Application.loadedLevelName);
		}


		if (BtnAction == "Lefti") {


			// Turning on one side always stops the other side's blinking, clears its flag and
			// forces its light to 0, so both never blink together.
			CancelInvoke ("RightIndicator");
			RightIndBool = false;

			RightIndicatorOn.SetActive(false);
			RightIndicatorOff.SetActive(true);


			// Each bus check reads SelectedBusNo afresh. A value outside 1 to 8, including the 0
			// that GetInt returns when the key is missing, leaves every bus light untouched while
			// the HUD icons still change.
			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {






				Bus1RightInd.gameObject.GetComponent<Light> ().intensity = 0f;




			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {



				Bus2RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {



				Bus3RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





				Bus4RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




				Bus5RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




				Bus6RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




				Bus7RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {






				Bus8RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			}

			// The flag toggles, so a second press on the same side turns the indicator off.
			// Example: false, press, true starts the blink; press again, false cancels it and
			// zeroes the left light.
			leftIndBool = !leftIndBool;

			if (leftIndBool) {
				// A start delay of 0 fires the first tick at once, then once per second. Invoke
				// runs on scaled time, so blinking halts while timeScale is 0.
				InvokeRepeating ("LeftIndicator", 0, 1);

				LeftIndicatorOn.SetActive(true);
				LeftIndicatorOff.SetActive(false);

			}


			if (!leftIndBool) {


				// Cancelling alone would leave the light at whatever intensity the last tick set,
				// so the selected bus's left light is forced to 0 below.
				CancelInvoke ("LeftIndicator");

				LeftIndicatorOn.SetActive(false);
				LeftIndicatorOff.SetActive(true);


				if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {



					Bus1LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {



					Bus2LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {
					


					Bus3LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {


					Bus4LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {


					Bus5LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {


					Bus6LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {


					Bus7LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





					Bus8LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

				}

			}

		}


		// Mirror of the Lefti branch with the sides swapped: the left blink is stopped and its
		// light zeroed before the right flag toggles.
		if (BtnAction == "Righti") {

			CancelInvoke ("LeftIndicator");
			leftIndBool = false;

			LeftIndicatorOn.SetActive(false);
			LeftIndicatorOff.SetActive(true);


			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {



				Bus1LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {



				Bus2LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {



				Bus3LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {



				Bus4LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {


				Bus5LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {


				Bus6LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {


				Bus7LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {



				Bus8LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;

			}


			RightIndBool = !RightIndBool;

			if (RightIndBool) {
				InvokeRepeating ("RightIndicator", 0, 1);

				RightIndicatorOn.SetActive(true);
				RightIndicatorOff.SetActive(false);

			}


			if (!RightIndBool) {


				// As on the left side, the light is forced to 0 after cancelling so it cannot stay
				// lit from the last tick.
				CancelInvoke ("RightIndicator");

				RightIndicatorOn.SetActive(false);
				RightIndicatorOff.SetActive(true);


				if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {



					Bus1RightInd.gameObject.GetComponent<Light> ().intensity = 0f;




				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {
		

					Bus2RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {
				


					Bus3RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {
	


					Bus4RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {


				

					Bus5RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {


				

					Bus6RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {


				

					Bus7RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {


				

					Bus8RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


				}


			}


		}


		if (BtnAction == "Light") {


			// The headlight toggle leaves both indicators as they are.
			LightBool = !LightBool;




			if (LightBool) {

				LightOn.SetActive (true);
				LightOff.SetActive (false);

				// Only the headlight object for the selected bus is switched; the others keep
				// their current state.
				if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {


					LightObj.SetActive (true);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {




					LightObj2.SetActive (true);

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {




					LightObj3.SetActive (true);

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





					LightObj4.SetActive (true);

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




					LightObj5.SetActive (true);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




					LightObj6.SetActive (true);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




					LightObj7.SetActive (true);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





					LightObj8.SetActive (true);
				}

			}


			if (!LightBool) {



				LightOn.SetActive (false);
				LightOff.SetActive (true);

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {


					LightObj.SetActive (false);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {




					LightObj2.SetActive (false);

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {




					LightObj3.SetActive (false);

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





					LightObj4.SetActive (false);

				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




					LightObj5.SetActive (false);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




					LightObj6.SetActive (false);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




					LightObj7.SetActive (false);
				}

				if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





					LightObj8.SetActive (false);
				}



			}



		}

	}


	/// <summary>
	/// Blink tick for the right indicator, called once per second by InvokeRepeating while
	/// RightIndBool is set.
	/// </summary>
	void RightIndicator () {
		CountForIndi++;

		// Even counts light the lamp and odd counts darken it. Example: from CountForIndi 0, the
		// first tick makes it 1 (off) and the next makes it 2 (on), giving a two-second on/off
		// cycle.
		if (CountForIndi % 2 == 0) {

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {





				Bus1RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {




				Bus2RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {




				Bus3RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





				Bus4RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




				Bus5RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




				Bus6RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




				Bus7RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





				Bus8RightInd.gameObject.GetComponent<Light> ().intensity = 1f;
			}

			}else{

			// Odd tick: the same bus lookup as above, setting intensity to 0.
			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {





				Bus1RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {




				Bus2RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {




				Bus3RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





				Bus4RightInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




				Bus5RightInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




				Bus6RightInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




				Bus7RightInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





				Bus8RightInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

		}
	
	}



	/// <summary>
	/// Left-side twin of RightIndicator, incrementing the same CountForIndi.
	/// </summary>
	void LeftIndicator () {
		CountForIndi++;

		// NewBtnActions cancels one side before starting the other, so only one side blinks at a
		// time. Sharing the counter therefore only shifts the starting phase.
		if (CountForIndi % 2 == 0) {

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {





				Bus1LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {




				Bus2LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {




				Bus3LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





				Bus4LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			

			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




				Bus5LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




				Bus6LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




				Bus7LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





				Bus8LeftInd.gameObject.GetComponent<Light> ().intensity = 1f;
			}

	

		}else{

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {





				Bus1LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {




				Bus2LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {




				Bus3LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {





				Bus4LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;


			

			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {




				Bus5LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {




				Bus6LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {




				Bus7LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {





				Bus8LeftInd.gameObject.GetComponent<Light> ().intensity = 0f;
			}

		}

	}



	/// <summary>
	/// Shows the pause panel and freezes scaled time. Resume, Home, Retry, or a second Escape while
	/// pausing is allowed sets timeScale back to 1.
	/// </summary>
	void PauseBtnAction(){


		print ("pausewrkong");


		PauseObj.gameObject.SetActive (true);

		Time.timeScale=0;



	}





	void Start () {
		// Calls runActions with INGAME_page and 2 only when gameConfigs.mee is set.
		if(gameConfigs.mee){
			gameConfigs.mee.runActions(gameConfigs.INGAME_page,2);

		}
		RightIndicatorOn.SetActive (false);
		LeftIndicatorOn.SetActive (false);
		// Every start forces drive mode, so a reverse setting stored in PlayerPrefs from an
		// earlier scene does not carry over.
		PlayerPrefs.SetInt ("DriveMode", 1);
		GreenDrive.gameObject.SetActive (true);
		RedDrive.gameObject.SetActive (false);
		GreenRev.gameObject.SetActive (false);
		RedRev.gameObject.SetActive (true);
		RightIndBool = false;
		leftIndBool = false;

		LightBool = false;

		LightOn.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {

		// Escape toggles pause only when the CanClickPause PlayerPrefs key is 1. The panel's
		// active state decides whether this press pauses or resumes.
		if (Input.GetKeyDown(KeyCode.Escape) && PlayerPrefs.GetInt ("CanClickPause") == 1) {


			if (!PauseObj.gameObject.activeInHierarchy) {




				PauseObj.gameObject.SetActive (true);

				Time.timeScale = 0;


			} else if (PauseObj.gameObject.activeInHierarchy) {
			
				PauseObj.gameObject.SetActive (false);

				Time.timeScale = 1;


			}


		}




		// Lookup by object name for the selected bus, repeated each frame while the field is null.
		// The found headlight is switched off so it matches LightBool starting false.
		if (!LightObj && PlayerPrefs.GetInt ("SelectedBusNo") == 1) {

			Debug.Log ("bussss");

			LightObj = GameObject.Find ("BlobLightProjectorBus1");
			LightObj.gameObject.SetActive (false);

		}


		// Both indicator references are filled together, gated only on the left one being null.
		if (!Bus1LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 1) {

		
			Bus1LeftInd = GameObject.Find ("IndicatorLeftBus1");
			Bus1RightInd = GameObject.Find ("IndicatorRightBus1");


		}


		if (!LightObj2 && PlayerPrefs.GetInt ("SelectedBusNo") == 2) {
		
			LightObj2 = GameObject.Find ("BlobLightProjectorBus2");
			LightObj2.gameObject.SetActive (false);

		}


		if (!Bus2LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 2) {

		
			Bus2LeftInd = GameObject.Find ("IndicatorLeftBus2");
			Bus2RightInd = GameObject.Find ("IndicatorRightBus2");


		}


		if (!LightObj3 && PlayerPrefs.GetInt ("SelectedBusNo") == 3) {
		
			LightObj3 = GameObject.Find ("BlobLightProjectorBus3");
			LightObj3.gameObject.SetActive (false);

		}


		if (!Bus3LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 3) {

		
			Bus3LeftInd = GameObject.Find ("IndicatorLeftBus3");
			Bus3RightInd = GameObject.Find ("IndicatorRightBus3");


		}



		if (!LightObj4 && PlayerPrefs.GetInt ("SelectedBusNo") == 4) {
		
			LightObj4 = GameObject.Find ("BlobLightProjectorBus4");
			LightObj4.gameObject.SetActive (false);

		}


		if (!Bus4LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 4) {

		
			Bus4LeftInd = GameObject.Find ("IndicatorLeftBus4");
			Bus4RightInd = GameObject.Find ("IndicatorRightBus4");


		}

		if (!LightObj5 && PlayerPrefs.GetInt ("SelectedBusNo") == 5) {
		
			LightObj5 = GameObject.Find ("BlobLightProjectorBus5");
			LightObj5.gameObject.SetActive (false);

		}


		if (!Bus5LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 5) {

		
			Bus5LeftInd = GameObject.Find ("IndicatorLeftBus5");
			Bus5RightInd = GameObject.Find ("IndicatorRightBus5");


		}



		if (!LightObj6 && PlayerPrefs.GetInt ("SelectedBusNo") == 6) {
		
			LightObj6 = GameObject.Find ("BlobLightProjectorBus6");
			LightObj6.gameObject.SetActive (false);

		}


		if (!Bus6LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 6) {

		
			Bus6LeftInd = GameObject.Find ("IndicatorLeftBus6");
			Bus6RightInd = GameObject.Find ("IndicatorRightBus6");


		}


		if (!LightObj7 && PlayerPrefs.GetInt ("SelectedBusNo") == 7) {
		
			LightObj7 = GameObject.Find ("BlobLightProjectorBus7");
			LightObj7.gameObject.SetActive (false);

		}


		if (!Bus7LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 7) {

		
			Bus7LeftInd = GameObject.Find ("IndicatorLeftBus7");
			Bus7RightInd = GameObject.Find ("IndicatorRightBus7");


		}



		if (!LightObj8 && PlayerPrefs.GetInt ("SelectedBusNo") == 8) {
		
			LightObj8 = GameObject.Find ("BlobLightProjectorBus8");
			LightObj8.gameObject.SetActive (false);

		}


		if (!Bus8LeftInd && PlayerPrefs.GetInt ("SelectedBusNo") == 8) {

		
			Bus8LeftInd = GameObject.Find ("IndicatorLeftBus8");
			Bus8RightInd = GameObject.Find ("IndicatorRightBus8");


		}




		// Looked up by name every frame while unassigned.
		if(CameraOBj == null){

			CameraOBj = GameObject.Find("RCCDemoSceneMainCamera");

		}

		if(Buttons == null){

			Buttons = GameObject.Find("Buttons");

		}


		if(Buttons1 == null){

			Buttons1 = GameObject.Find("Buttons1");

		}

		if(Buttons2 == null){

			Buttons2 = GameObject.Find("Buttons2");

		}


		// DriveMode is polled every frame, so the Drive and Rev buttons only need to write
		// PlayerPrefs and the icons follow here. Values other than 0 or 1 leave the icons as they
		// are.
		if(PlayerPrefs.GetInt ("DriveMode") == 1){

			GreenDrive.gameObject.SetActive (true);
			RedDrive.gameObject.SetActive (false);
			GreenRev.gameObject.SetActive (false);
			RedRev.gameObject.SetActive (true);

		}


		if(PlayerPrefs.GetInt ("DriveMode") == 0){

			GreenDrive.gameObject.SetActive (false);
			RedDrive.gameObject.SetActive (true);
			GreenRev.gameObject.SetActive (true);
			RedRev.gameObject.SetActive (false);

		}



	}
}
