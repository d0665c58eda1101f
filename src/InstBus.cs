using UnityEngine;

public class InstBus : MonoBehaviour {

	public GameObject[] Buses;

	public GameObject InstPos;

	// Use this for initialization
	void Start () {

		// SelectedBusNo is 1-based; a value of 0 or above the array length throws
		// IndexOutOfRangeException.
		Buses [PlayerPrefs.GetInt ("SelectedBusNo") -1].gameObject.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
