/*
 * Marks a one-time camera popup: Start arms the CameraPopUp pref at 1, and the first Player-rooted
 * collider entering the trigger sets it to 2 and hides the steering wheel.
 */
using UnityEngine;

public class CameraPopup : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("CameraPopUp", 1);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Collider>().transform.root.tag == "Player")
        {
            if (PlayerPrefs.GetInt("CameraPopUp") == 1)
            {
                PlayerPrefs.SetInt("CameraPopUp", 2);
                PlayerPrefs.SetInt("CanShowSteeringWheel", 0);



            }
        }




    }
}
