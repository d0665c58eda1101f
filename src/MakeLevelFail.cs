/*
 * Fails the level 31 seconds after start by saving a failure flag, then loading the failure scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeLevelFail : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke("LevelFail", 31f);
	}
	
	void LevelFail () 
	{
		PlayerPrefs.SetInt("LevelFailCond",1);
		Application.LoadLevel("LevelFailed");
	}

	void Update()
	{
	}
}
