/*
 * Pulses an icon between full and 0.7 scale and moves two sparks around a loop near this object's
 * start position, each step an iTween tween that schedules the next step with Invoke so both
 * cycles repeat endlessly.
 */
using UnityEngine;

public class type3Script : MonoBehaviour {
	public GameObject type3Spark1;
	public GameObject type3Spark2;
	public GameObject MGIcon;
	private float sparkMoveSpeed;
	private float posX,posY;

	// Use this for initialization
	void Start () {
		posX = this.transform.position.x;
		// Spark targets are offsets from posX and from posY, which sits 0.9 below the object.
		posY = this.transform.position.y-0.9f;
		print("pos::"+posX+"::"+posY);
		// scaleOut and scaleIn each invoke the other after 0.5 s, matching their 0.5 s tweens, so
		// the pulse never stops.
		scaleOut();
		sparkMoveSpeed = 1f;
		// Horizontal legs take sparkMoveSpeed seconds and vertical legs half that, each step
		// invoking the next after its own tween time, so sparkMoveSpeed must be set first.
		moveTo1();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void scaleIn () {
		Invoke("scaleOut",0.5f);
		iTween.ScaleTo(MGIcon, iTween.Hash( "x", 1, "y", 1, "time", 0.5f, "easetype", iTween.EaseType.linear));
	
	}
	public void scaleOut () {
		Invoke("scaleIn",0.5f);
		iTween.ScaleTo(MGIcon, iTween.Hash( "x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		
	}
	public void moveTo1 (){
		Invoke("moveTo2",sparkMoveSpeed);
		// The sparks swap sides each lap: spark 1 goes to x-1.18 here and x+1.13 in moveTo3, spark
		// 2 the reverse.
		iTween.MoveTo(type3Spark1, iTween.Hash( "x",posX-1.18f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2, iTween.Hash( "x",posX+1.13f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.linear));
	}
	public void moveTo2 (){
		Invoke("moveTo3",sparkMoveSpeed/2);
		iTween.MoveTo(type3Spark1, iTween.Hash( "y",posY+0.48f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2, iTween.Hash( "y",posY+0.48f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.linear));
	}
	public void moveTo3 () {
		Invoke("moveTo4",sparkMoveSpeed);
		iTween.MoveTo(type3Spark1, iTween.Hash( "x", posX+1.13f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2, iTween.Hash( "x", posX-1.18f, "time", sparkMoveSpeed, "easetype", iTween.EaseType.linear));
	}
	public void moveTo4 () {
		Invoke("moveTo1",sparkMoveSpeed/2);
		iTween.MoveTo(type3Spark1, iTween.Hash( "y", posY+1.25f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(type3Spark2, iTween.Hash( "y", posY+1.25f, "time", sparkMoveSpeed/2, "easetype", iTween.EaseType.linear));
	}
}
