/*
 * Follow camera: each frame it eases its yaw toward Target's yaw and its position toward Target's
 * position, with pitch fixed at 13 degrees and no roll.
 */
using UnityEngine;

public class TestCam : MonoBehaviour {
public Transform Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float wantedAngle=Target.eulerAngles.y;
		float currentAngle=transform.eulerAngles.y;
		
		// LerpAngle takes the short way across 0/360, so a turn from 350° to 10° passes through 0.
		currentAngle=Mathf.LerpAngle(currentAngle,wantedAngle,1.5f*Time.deltaTime);
		Quaternion Rotation=Quaternion.Euler(13,currentAngle,0);
		transform.eulerAngles=new Vector3(Rotation.eulerAngles.x,Rotation.eulerAngles.y,Rotation.eulerAngles.z);
		transform.position=Vector3.Lerp(transform.position,Target.transform.position,Time.deltaTime*5);
	}
}
