/*
 * Runs a timed level-complete sequence once an object tagged FrontCheck stays inside this trigger.
 * The first contact schedules LevelCompletCount 3.5 seconds later. That method shows three child
 * objects, hides three button groups, removes the collider object, switches the car camera, and
 * schedules LevelCompleteCheck 7 seconds later. LevelCompleteCheck raises the shared
 * DropCheck.LevelCompleteCountNew counter and sets the CanCallLevelComp preference to 1. Start
 * resets that preference to 0.
 */
using UnityEngine;

public class DropCheck1 : MonoBehaviour {
	public bool TempBoolForLevelComplete;
	public int LevelCompleteCount;
	private GameObject carCamera;
	public  GameObject Buttons;
	public GameObject Buttons1;
	public GameObject Buttons2;
	public GameObject TouchedObj;
	public GameObject ColliderObj;
	public Transform Child1;
	public Transform Child2;
	public Transform Child3;
	public Transform DropChars;
	void Start () {
		TempBoolForLevelComplete = true;
		// Caches the camera manager's object, so the scene needs an RCCCamManager when Start runs.
		carCamera = FindObjectOfType<RCCCamManager> ().gameObject;
		LevelCompleteCount = 0;
		PlayerPrefs.SetInt ("CanCallLevelComp", 0); 
	}
	void Update () {	
				// Looks the buttons up by name each frame while they are missing, so they can
				// appear after Start.
				if (Buttons1 == null) {
						Buttons1 = GameObject.Find ("Buttons1");
				}
				if (Buttons2 == null) {
						Buttons2 = GameObject.Find ("Buttons2");		
				}


		}

	void OnTriggerStay(Collider Coll)
	{
		if(Coll.GetComponent<Collider>().transform.tag=="FrontCheck")
		{
			Debug.Log("Stoop");
			// OnTriggerStay fires every physics step, so this flag keeps only one Invoke pending
			// at a time.
			if(TempBoolForLevelComplete)
			{
				Invoke("LevelCompletCount",3.5f);
				TempBoolForLevelComplete=false;
			}
		}
		
	}
	void LevelCompletCount()
	{
		Debug.Log("CallLevelCoplete");
		Child1.gameObject.SetActive(true);
		Child2.gameObject.SetActive(true);
		Child3.gameObject.SetActive(true);
		Buttons.gameObject.SetActive(false);
		Buttons1.gameObject.SetActive(false);
		Buttons2.gameObject.SetActive(false);

				if (ColliderObj.activeInHierarchy) {
						Destroy (ColliderObj.gameObject);
				}

		TouchedObj.gameObject.GetComponent<BoxCollider>().enabled=false;
		// Re-arms the flag, so a later FrontCheck stay can schedule the sequence again.
		TempBoolForLevelComplete=true;
		carCamera.GetComponent<RCCCamManager>().cameraChangeCount=5;
		carCamera.GetComponent<RCCCamManager>().ChangeCamera();
		PlayerPrefs.SetInt("CanShowSteeringWheel",0); 
		// LevelCompleteCheck runs 3.5 + 7 = 10.5 seconds after the first contact.
		Invoke("LevelCompleteCheck",7f);
		}
		void LevelCompleteCheck()
		{
				Debug.Log("CallLevelComplete");
				DropCheck.LevelCompleteCountNew++;
				PlayerPrefs.SetInt("CanCallLevelComp",1);
			 
		}
}
