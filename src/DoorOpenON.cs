using UnityEngine;

public class DoorOpenON : MonoBehaviour {
	public Animator door1;
	public Animator door2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Needs a trigger collider. Enabling both animators starts the doors, and nothing here stops
	/// them.
	/// </summary>
	void OnTriggerEnter(Collider other) {
	if(other.gameObject.tag=="Player"){
			door1.enabled = true;
			door2.enabled = true;
		}
	}
}
