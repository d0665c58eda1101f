using UnityEngine;

public class TimePopup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This is reset on every load, so the first player entry in each load triggers the change
		// below.
		PlayerPrefs.SetInt ("TimePopup", 1);
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {

		if (other.GetComponent<Collider> ().transform.root.tag == "Player") {

			if (PlayerPrefs.GetInt ("TimePopup") == 1) {
				
						PlayerPrefs.SetInt ("TimePopup", 2);
						PlayerPrefs.SetInt ("CanShowSteeringWheel", 0);
					}
		}

}
}
