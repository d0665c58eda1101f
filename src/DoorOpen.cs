using UnityEngine;

/// <summary>
/// Declares no fields, and Start and Update are empty, so it does nothing.
/// </summary>
public class DoorOpen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
