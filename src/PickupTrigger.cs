/*
 * Watches for the player entering a bus-stop trigger. The first entry tells the parent to run
 * MoveTowardsBus and schedules the trigger's own removal, and each entry does the rest: it starts
 * the door animation of the bus chosen in the PlayerPrefs key "SelectedBusNo", hides the stop
 * marker and control buttons, and switches the car camera. The collider starts disabled and Invoke
 * switches it on shortly after Start. Bus2Door1 and the two extra button objects are looked up by
 * name at runtime when they are not set in the Inspector.
 */
using UnityEngine;

public class PickupTrigger : MonoBehaviour {

	private GameObject gamemanager;
	private GameObject carCamera;
	public GameObject BusStopobj;
	public GameObject ColliderOBj;
	public GameObject ButtonsObj;
	public GameObject ButtonsObj1;
	public GameObject ButtonsObj2;


	public GameObject BusDoor1;
	public GameObject Bus2Door1;
	public GameObject Bus2Door2;
	public GameObject Bus3Door1;
	public GameObject Bus3Door2;
	public GameObject Bus4Door1;
	public GameObject Bus4Door2;
	public GameObject Bus5Door1;
	public GameObject Bus5Door2;
	public GameObject Bus6Door1;
	public GameObject Bus7Door1;
	public GameObject Bus7Door2;
	public GameObject Bus8Door1;
	public GameObject Bus8Door2;





	/// <summary>
	/// GameObject.Find only returns active objects, so a lookup here may fail; Update retries every
	/// frame until each object is found.
	/// </summary>
	void Awake()
	{

		if (!Bus2Door1) {

			Bus2Door1 = GameObject.Find ("BusM5Door");
		}

		if(ButtonsObj1==null)
		{
			ButtonsObj1=GameObject.Find ("Buttons1");
		}
		
		if(ButtonsObj2==null)
		{
			ButtonsObj2=GameObject.Find ("Buttons2");
		}
	}


	// Use this for initialization
	void Start () {
		// The collider stays off until MakeBoxColliderTrue runs 0.01 s later, so OnTriggerEnter
		// cannot fire before then.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		gamemanager=GameObject.Find ("GameManager");
		// Needs an RCCCamManager in the scene; its GameObject is kept for the camera switch on
		// entry.
		carCamera = FindObjectOfType<RCCCamManager> ().gameObject;
		TempBool = false;

		Invoke ("MakeBoxColliderTrue",0.01f);
	}

	void MakeBoxColliderTrue()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!Bus2Door1) {
		
			Bus2Door1 = GameObject.Find ("BusM5Door");
		}
		
		if(ButtonsObj1==null)
		{
			ButtonsObj1=GameObject.Find ("Buttons1");
		}
		
		if(ButtonsObj2==null)
		{
			ButtonsObj2=GameObject.Find ("Buttons2");
		}
		
		if (TempBool) {
			Debug.Log ("TempBool");
		}
	}
	
	void MakeBusOpen()
	{
		Debug.Log ("OpenTheDoor");
	}
	
	public bool TempBool;
	void OnTriggerEnter(Collider other) {

		// Compares the tag of the root transform, so any collider nested under the player's root
		// counts.
		if (other.GetComponent<Collider> ().transform.root.tag == "Player") {

			// Only the first entry sends MoveTowardsBus to the parent. The object goes 2 s later, so
			// the door, button and camera steps below run and MakeBusOpen and DestroyCollider are
			// called first.
			if (!onetimecheck) {
				onetimecheck=true;
				transform.parent.gameObject.SendMessage ("MoveTowardsBus");

				Destroy (gameObject, 2f);
					}

			// Buses 1, 2 and 6 have one animated door and the others have two; a value outside 1
			// to 8 opens no door. For example, SelectedBusNo 3 enables Bus3Door1 and Bus3Door2.
			if (PlayerPrefs.GetInt ("SelectedBusNo") == 1) {

				BusDoor1.gameObject.GetComponent<Animator> ().enabled = true;
			} else if (PlayerPrefs.GetInt ("SelectedBusNo") == 2) {
				
				Bus2Door1.gameObject.GetComponent<Animator> ().enabled = true;
			} 
			if (PlayerPrefs.GetInt ("SelectedBusNo") == 3) {
				
				Bus3Door1.gameObject.GetComponent<Animator> ().enabled = true;
				Bus3Door2.gameObject.GetComponent<Animator> ().enabled = true;


			} 


			if (PlayerPrefs.GetInt ("SelectedBusNo") == 4) {
				
				Bus4Door1.gameObject.GetComponent<Animator> ().enabled = true;
				Bus4Door2.gameObject.GetComponent<Animator> ().enabled = true;
				
				
			} 



			if (PlayerPrefs.GetInt ("SelectedBusNo") == 5) {
				
				Bus5Door1.gameObject.GetComponent<Animator> ().enabled = true;
				Bus5Door2.gameObject.GetComponent<Animator> ().enabled = true;
				
				
			} 



			if (PlayerPrefs.GetInt ("SelectedBusNo") == 6) {
				
				Bus6Door1.gameObject.GetComponent<Animator> ().enabled = true;
				
				
			} 

			if (PlayerPrefs.GetInt ("SelectedBusNo") == 7) {
				
				Bus7Door1.gameObject.GetComponent<Animator> ().enabled = true;
				Bus7Door2.gameObject.GetComponent<Animator> ().enabled = true;
				
				
			}


			if (PlayerPrefs.GetInt ("SelectedBusNo") == 8) {
				
				Bus8Door1.gameObject.GetComponent<Animator> ().enabled = true;
				Bus8Door2.gameObject.GetComponent<Animator> ().enabled = true;
				
				
			}




			print ("stop all controls and move Children and change camera");
			// From now on Update logs every frame.
			TempBool = true;

			// Unlike the MoveTowardsBus call, these steps are not guarded by onetimecheck, so
			// another player entry before removal repeats them.
			Invoke ("DestroyCollider",1.5f);
			Invoke ("MakeBusOpen",1f);
			BusStopobj.gameObject.SetActive(false);
			ButtonsObj.gameObject.SetActive(false);
			// ButtonsObj1 and ButtonsObj2 must have been found by Awake or Update before this
			// point.
			ButtonsObj1.gameObject.SetActive(false);
			ButtonsObj2.gameObject.SetActive(false);
			// The count is set before ChangeCamera is called, so that call sees 4.
			carCamera.GetComponent<RCCCamManager>().cameraChangeCount=4;
			carCamera.GetComponent<RCCCamManager>().ChangeCamera();
		}	
	}
	
	void DestroyCollider()
	{
		// Deactivates ColliderOBj rather than destroying it.
		ColliderOBj.gameObject.SetActive(false);
	}



	bool onetimecheck;
}
