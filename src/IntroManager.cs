using UnityEngine;

public class IntroManager : MonoBehaviour {

	public GameObject IntroDriverObj;

	public GameObject[] SceneObj;


	// Use this for initialization
	void Start () {
		// Hides every listed scene object when the scene starts; an empty array hides nothing.
		for (int i = 0; i < SceneObj.Length; i++) {

			SceneObj [i].gameObject.SetActive (false);

		}
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
