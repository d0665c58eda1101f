using UnityEngine;

public class FirstPopUp : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        PlayerPrefs.SetInt("TaskPref",1);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter( Collider other )
    {
        // Fires once: Start sets TaskPref to 1 and this sets it to 2. Only colliders whose root is
        // tagged "Player" count.
        if (other.GetComponent<Collider>().transform.root.tag == "Player"&& PlayerPrefs.GetInt("TaskPref") == 1)
        {
            PlayerPrefs.SetInt("TaskPref", 2);

            PlayerPrefs.SetInt("CanShowSteeringWheel", 0);
        
        }
    }
}
