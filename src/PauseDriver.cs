/*
 * Shows or hides a pause panel and freezes or restores game time, from the Escape key or from UI
 * buttons. Pausing only happens while the saved "PauseClick" preference is 1. Button actions come
 * in as string commands.
 */
using UnityEngine;

public class PauseDriver : MonoBehaviour {

	public GameObject PauseObj;

	// Use this for initialization
	void Start () {
		// Starting hidden means the first Escape press opens the panel.
		PauseObj.gameObject.SetActive (false);
		return;	
	}
	
	// Update is called once per frame
	void Update () {
	 

		if (Input.GetKeyDown (KeyCode.Escape)) {
		
			if (PauseObj.gameObject.activeInHierarchy == false && PlayerPrefs.GetInt ("PauseClick") == 1){
				PauseObj.gameObject.SetActive (true);	
				Time.timeScale = 0;
			}else  if (PauseObj.gameObject.activeInHierarchy == true && PlayerPrefs.GetInt ("PauseClick") == 1){
				PauseObj.gameObject.SetActive (false);
				Time.timeScale = 1;
			}
				
		}
	}

	public void PuseDriverFun(string Button){

		if (Button == "Pause") {
			if(PlayerPrefs.GetInt("PauseClick") == 1){

			PauseObj.gameObject.SetActive (true);
			Time.timeScale = 0;
			}
		}
			
		if (Button == "Home") {

			// Time.timeScale persists across scene loads, so it is reset to 1 first or the loaded
			// scene would stay frozen.
			Time.timeScale = 1;		

			PauseObj.gameObject.SetActive (false);

   		    Application.LoadLevel ("Menu");

		}
		if (Button == "Retry") {

			Time.timeScale = 1;
			
			PauseObj.gameObject.SetActive (false);
			Application.LoadLevel (Application.loadedLevelName);
		}
		if (Button == "Play") {

			Time.timeScale = 1;
			
			PauseObj.gameObject.SetActive (false);
		}

	
	}
}
