/*
 * Pulses the renderer's material alpha by moving FadeTime down to 1 and then up to 4.9 at ten
 * units per second, over and over.
 */
using UnityEngine;

public class _boost : MonoBehaviour {

	private float FadeMax;
	private bool fadein  = false;
	private bool fadeout = false;
	public float FadeTime =2f;
	public float Timerepeat;
	
	// Use this for initialization
	void Start () {
		FadeMax = FadeTime;
		fadein = true;
	}
	
	// Update is called once per frame
	void Update () {
		fadeIn();
	}
	void fadeIn(){

		Color c = transform.GetComponent<Renderer>().material.color;
		
		// Alpha is FadeTime/FadeMax mapped onto 0..Timerepeat and clamped. For example, with
		// FadeMax 2 and Timerepeat 2, FadeTime 1 gives 0.25 and FadeTime 4.9 gives 1.
		float value = Mathf.InverseLerp(0,Timerepeat,FadeTime/FadeMax);
		
		c.a = value;
		transform.GetComponent<Renderer>().material.color = c;

		
		if(fadein == true) {
			
			FadeTime -= Time.deltaTime*10f;
			if(FadeTime <= 1f){
				fadein = false; 

			}
		} else {
			
			FadeTime += Time.deltaTime*10f;
			if(FadeTime >= 4.9f){
				fadein = true;
			}
			
		}
		
		
	}

}
