/*
 * Single-door version of the bus-stop trigger. On player entry it asks the parent to run
 * MoveTowardsBus once, swaps BusDoor11 for BusDoor1 and starts its animator, hides the stop and
 * control buttons, and switches the camera with a change count of 3. Here the collider is active
 * from the start, and ColliderOBj is turned off after 4 s.
 */
using UnityEngine;

public class PickupTrigger1 : MonoBehaviour {

	
	private GameObject gamemanager;
	private GameObject carCamera;
	public GameObject BusStopobj;
	public GameObject ColliderOBj;
	public GameObject ButtonsObj;
	public GameObject ButtonsObj1;
	public GameObject ButtonsObj2;





	public GameObject BusDoor1;
	public GameObject BusDoor11;



	
	// Use this for initialization
	void Start () {
		gamemanager=GameObject.Find ("GameManager");
		carCamera = FindObjectOfType<RCCCamManager> ().gameObject;
		TempBool = false;
	}
	
	// Update is called once per frame
	void Update () {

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
		
		// Checks the root tag, so any collider under the player's root sets it off.
		if (other.GetComponent<Collider> ().transform.root.tag == "Player") {

			
			if (!onetimecheck) {
				onetimecheck=true;
				transform.parent.gameObject.SendMessage ("MoveTowardsBus");
				
				// The object goes 5 s later, after MakeBusOpen and DestroyCollider have been called.
				Destroy (gameObject, 5f);
			}
			
			BusDoor1.gameObject.SetActive(true);
			BusDoor11.gameObject.SetActive(false);
			
			BusDoor1.gameObject.GetComponent<Animator> ().enabled=true;
			
			
			print ("stop all controls and move Children and change camera");
			
			TempBool = true;
			
			Invoke ("DestroyCollider",4f);
			Invoke ("MakeBusOpen",1f);
			BusStopobj.gameObject.SetActive(false);
			ButtonsObj.gameObject.SetActive(false);
			ButtonsObj1.gameObject.SetActive(false);
			ButtonsObj2.gameObject.SetActive(false);
			
			carCamera.GetComponent<RCCCamManager>().cameraChangeCount=3;
			carCamera.GetComponent<RCCCamManager>().ChangeCamera();
		}	
	}
	
	void DestroyCollider()
	{
		ColliderOBj.gameObject.SetActive(false);
	}



	

	
	bool onetimecheck;
}
