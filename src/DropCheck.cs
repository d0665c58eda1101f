/*
 * Decides when a drop-off level is finished. A trigger on this object counts a "drop" once
 * something tagged FrontCheck has stayed inside it for 1.5 seconds. Each drop hides the driving
 * buttons, turns on three child objects, switches the car camera, and after a delay calls
 * LevelCompleteCheck. LevelCompleteCheck compares the static drop count with a per-level target
 * read from PlayerPrefs "SelectedLevel". It then either loads the "LevelComplete" scene or gives
 * back the buttons and the default camera. The class also writes PlayerPrefs flags such as
 * "CanLevelFail" and "CanShowSteeringWheel", which other scripts can read while the level runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Must sit on a GameObject with a trigger collider so OnTriggerStay and OnTriggerExit fire. Every
/// method reached by Invoke or CancelInvoke is named by a string, so renaming LevelCompletCount,
/// LevelCompleteCheck, CallFinalCamera or MakeTempTrue breaks those calls without a compile error.
/// </summary>
public class DropCheck : MonoBehaviour {

    /// <summary>
    /// Arming flag for the drop timer. While true, a FrontCheck overlap may schedule
    /// LevelCompletCount. It is set false once scheduled so the per-step OnTriggerStay does not
    /// queue it again. It returns to true on exit or once the drop has been counted.
    /// </summary>
    public bool TempBoolForLevelComplete;
    public int LevelCompleteCount;
    /// <summary>
    /// GameObject holding the RCCCamManager, found once in Start. Its cameraChangeCount is set to 5
    /// after a drop and back to 0 when play resumes, before each ChangeCamera call.
    /// </summary>
    private GameObject carCamera;
    public static int temp;
    public GameObject Buttons;
    public GameObject Buttons1;
    public GameObject Buttons2;
    /// <summary>
    /// Stays false for the first 10 seconds after Start (see MakeTempTrue). It only gates the
    /// per-frame LevelCompleteCheck path in Update for levels 16 and up.
    /// </summary>
    public bool TempBool;
    /// <summary>
    /// Static, so every DropCheck instance in the scene adds to the same total. Each instance's
    /// Start resets it to 0. LevelCompleteCheck compares it with 1, 2 or 3 depending on the level.
    /// </summary>
    public static int LevelCompleteCountNew;
    public AudioClip ButtonActionSound;
    public GameObject CameraOBj;
    /// <summary>
    /// Object turned on when levels 1 to 15 reach their target. CallFinalCamera then loads the
    /// completion scene 7 seconds later.
    /// </summary>
    public GameObject FinalCamera;

    /// <summary>
    /// Its BoxCollider is disabled after a drop is counted; the component must exist or the lookup
    /// fails.
    /// </summary>
    public GameObject TouchedObj;
    /// <summary>
    /// Optional object destroyed after a drop; it is skipped when unassigned or inactive in the
    /// hierarchy.
    /// </summary>
    public GameObject ColliderObj;
    /// <summary>
    /// Child1, Child2 and Child3 are only ever switched on here, at the moment a drop is counted.
    /// </summary>
    public Transform Child1;
    public Transform Child2;
    public Transform Child3;
    public Transform DropChars;

    // Use this for initialization
    void Start () {

        // Sets "CanLevelFail" to 0 at level start; LevelCompletCount and the success branches of
        // levels 1 to 15 set it to 1.
        PlayerPrefs.SetInt("CanLevelFail",0);
        TempBoolForLevelComplete = true;
        // The scene must contain an RCCCamManager; if FindObjectOfType returns null, reading
        // .gameObject throws and the rest of Start does not run.
        carCamera = FindObjectOfType<RCCCamManager>().gameObject;
        LevelCompleteCount = 0;
        // Clears the shared static counter, because a static field keeps its value across scene
        // loads.
        LevelCompleteCountNew = 0;
        TempBool = false;
        // After 10 seconds TempBool becomes true, letting Update's level-16-plus check run.
        Invoke("MakeTempTrue", 10f);
    }

    /// <summary>
    /// Target of the 10-second Invoke from Start; it only flips TempBool.
    /// </summary>
    void MakeTempTrue()
    {
        TempBool = true;
    }
        
    /// <summary>
    /// Fills in Buttons1, Buttons2 and CameraOBj by scene name while they are null. It also polls
    /// for completion on levels 16 and up.
    /// </summary>
    void Update()
    {
        // GameObject.Find returns only active objects, so the lookup keeps repeating each frame
        // until an active object named "Buttons1" exists.
        if (Buttons1 == null)
        {
            Buttons1 = GameObject.Find("Buttons1");
        }

        if (Buttons2 == null)
        {
            Buttons2 = GameObject.Find("Buttons2");
        }

        if (CameraOBj == null)
        {
            // CameraOBj must carry both an AudioSource and an RCCCarCamera; LevelCompletCount
            // reads both when playing the drop sound.
            CameraOBj = GameObject.Find("RCCDemoSceneMainCamera");
        }


        // For levels 16 and up, this runs LevelCompleteCheck every frame while all four conditions
        // hold: 10 seconds have passed, at least one drop was counted, and "CanCallLevelComp" is
        // 1. Levels 1 to 15 rely only on the delayed Invoke from LevelCompletCount.
        if (PlayerPrefs.GetInt("SelectedLevel") >= 16 && TempBool == true && LevelCompleteCountNew > 0 && PlayerPrefs.GetInt("CanCallLevelComp")==1)
        {
            LevelCompleteCheck();
        }
    }
    
    
    /// <summary>
    /// Unity calls this each physics step while another collider stays in this trigger. So the
    /// arming flag, not the callback, limits scheduling to one pending LevelCompletCount.
    /// </summary>
    void OnTriggerStay(Collider Coll)
    {
        // The tag is read from the other collider's own transform, so the FrontCheck tag must be
        // on the object that owns that collider, not on its parent.
        if (Coll.GetComponent<Collider>().transform.tag == "FrontCheck" &&TempBoolForLevelComplete ==true)
        {
            // A 1.5-second delay: the FrontCheck collider must stay inside the trigger that long,
            // or OnTriggerExit cancels the count.
            Invoke("LevelCompletCount", 1.5f);
            TempBoolForLevelComplete = false;
        }
    }


    
    /// <summary>
    /// Leaving before the 1.5 seconds pass cancels the pending count and re-arms the flag, so
    /// re-entering starts a fresh 1.5-second wait.
    /// </summary>
    void OnTriggerExit(Collider Coll)
    {
        if (Coll.GetComponent<Collider>().transform.tag == "FrontCheck")
        {
            // The string must match the misspelled method name LevelCompletCount exactly, or
            // nothing is cancelled.
            CancelInvoke("LevelCompletCount");
            TempBoolForLevelComplete = true;
        }
    }

    /// <summary>
    /// Counts one drop and puts the scene into its drop-off state. Then it schedules
    /// LevelCompleteCheck to decide whether the level is done. It runs only through the delayed
    /// Invoke from OnTriggerStay.
    /// </summary>
    void LevelCompletCount() {
        // Sets "CanLevelFail" to 1 as soon as any drop is counted, before the level's target is
        // checked.
        PlayerPrefs.SetInt("CanLevelFail", 1);
        // The button sound plays only when "SoundOn" is stored as 0; any other value skips it.
        if (PlayerPrefs.GetInt("SoundOn") == 0)
        {
            CameraOBj.gameObject.GetComponent<AudioSource>().PlayOneShot(CameraOBj.gameObject.GetComponent<RCCCarCamera>().ButtonActionSound1);
        }
        // Example: on level 20 the first drop makes this 1 and the second makes it 2, which meets
        // that level's target.
        LevelCompleteCountNew++;
       
       
        // The children are only switched on here; nothing in this class switches them back off.
        Child1.gameObject.SetActive(true);
        Child2.gameObject.SetActive(true);
        Child3.gameObject.SetActive(true);
        // Hides all three button groups during the drop sequence. Buttons1 and Buttons2 must
        // already have been found by Update, or this line throws.
        Buttons.gameObject.SetActive(false);
        Buttons1.gameObject.SetActive(false);
        Buttons2.gameObject.SetActive(false);
        // Steering wheel flag goes to 0 here. The fallback branches of LevelCompleteCheck set it
        // back to 1, except case 2, and so do all branches for levels 16 and up and
        // CallFinalCamera.
        PlayerPrefs.SetInt("CanShowSteeringWheel", 0);

        // The Unity null check on the first operand skips an unassigned or already destroyed
        // ColliderObj.
        if (ColliderObj && ColliderObj.activeInHierarchy)
        {
          DestroyObject(ColliderObj.gameObject);
        }

        // Disabling TouchedObj's BoxCollider stops it from taking part in physics contacts after
        // the drop.
        TouchedObj.gameObject.GetComponent<BoxCollider>().enabled = false;
        // Re-arms the trigger so a later stay can count another drop. This matters for levels
        // whose target is 2 or 3.
        TempBoolForLevelComplete = true;
        // Camera index 5 is set before ChangeCamera; the fallback branches of LevelCompleteCheck
        // set it back to 0.
        carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 5;
        carCamera.GetComponent<RCCCamManager>().ChangeCamera();

        // Levels 15 and below wait 3.5 seconds before the check, higher levels wait 7. Level 0 or
        // a negative value also takes the 3.5-second path and then hits the default case.
        if (PlayerPrefs.GetInt("SelectedLevel") <= 15)
        {
            Invoke("LevelCompleteCheck", 3.5f);
        }

        // Level 16 is the first to use the 7-second delay. Those levels can also reach
        // LevelCompleteCheck earlier through Update when "CanCallLevelComp" is 1.
        if (PlayerPrefs.GetInt("SelectedLevel") > 15)
        {
            Invoke("LevelCompleteCheck", 7);
        }
       
    }

    /// <summary>
    /// Called 7 seconds after FinalCamera is turned on for levels 1 to 15. It restores the steering
    /// wheel flag first, so the next scene sees it as 1, and then loads "LevelComplete".
    /// </summary>
    void CallFinalCamera()
    {
        PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
        Application.LoadLevel("LevelComplete");
    }

    /// <summary>
    /// Each case compares the shared drop count with that level's target. The target is 1 for
    /// levels 1 to 15, 3 for levels 25 and 30, and 2 for the other levels from 16 to 29. On
    /// success, levels 1 to 15 show FinalCamera and load the scene 7 seconds later, while levels 16
    /// to 30 load "LevelComplete" at once. Below the target, every case shows the buttons again and
    /// sets the camera back to index 0.
    /// </summary>
    void LevelCompleteCheck()
    {
        Debug.Log("CallLevelComplete");
        // Levels outside 1 to 30 fall to the default case and nothing happens.
        switch (PlayerPrefs.GetInt("SelectedLevel"))
        {

            // A single drop completes level 1, since LevelCompletCount has already raised the
            // count to at least 1 before this runs.
            case 1:
                if (LevelCompleteCountNew >= 1)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    // FinalCamera stays active for 7 seconds until CallFinalCamera loads the
                    // completion scene.
                    FinalCamera.gameObject.SetActive(true);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    // Reached only when the count is still 0, for example when this runs through a
                    // path that did not count a drop. It gives back controls and the default
                    // camera.
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    // Setting cameraChangeCount to 0 before ChangeCamera reverses the index 5 set
                    // in LevelCompletCount.
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Same as level 1, except this fallback does not set "CanShowSteeringWheel", so it
            // stays 0 after the drop.
            case 2:
                if (LevelCompleteCountNew >= 1)
                {
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    FinalCamera.gameObject.SetActive(true);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }

                break;

            // Levels 3 to 15 repeat level 1's logic exactly. Only the order of the FinalCamera and
            // "CanLevelFail" lines differs, and neither line depends on the other.
            case 3:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;
            case 4:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;
            case 5:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 6:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                   PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 7:
               if(LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 8:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
               
                break;

            case 9:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 10:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 11:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 12:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 13:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 14:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 15:
                if (LevelCompleteCountNew >= 1)
                {
                    FinalCamera.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanLevelFail", 1);
                    Invoke("CallFinalCamera", 7f);
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Level 16 needs two drops. Worked through: the first drop gives count 1, and after 7
            // seconds 1 is below 2, so the controls come back. The second drop gives count 2, and
            // the scene loads.
            case 16:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    // The buttons and steering wheel flag are restored before the scene load,
                    // without the FinalCamera delay that levels 1 to 15 use.
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    // Loads the completion scene immediately, with no FinalCamera step on this
                    // path.
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    // Below the target, play continues: controls return, the wheel flag is 1 and
                    // the camera goes back to index 0, ready for the next drop.
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Levels 17 to 24 use the same two-drop target and branches as level 16.
            case 17:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 18:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 19:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 20:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 21:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 22:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 23:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    // The steering wheel flag is set between the button lines here; the order has
                    // no effect, because SetActive and PlayerPrefs.SetInt do not depend on each
                    // other.
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Buttons2.gameObject.SetActive(true);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 24:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Buttons2.gameObject.SetActive(true);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Level 25 needs three drops. Traced: counts 1 and 2 each take the fallback and
            // restore controls, and count 3 loads the completion scene.
            case 25:
                if (LevelCompleteCountNew >= 3)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Buttons2.gameObject.SetActive(true);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Levels 26 to 29 go back to the two-drop target.
            case 26:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 27:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 28:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            case 29:
                if (LevelCompleteCountNew >= 2)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Level 30 needs three drops, like level 25; the third counted drop meets the target.
            case 30:
                if (LevelCompleteCountNew >= 3)
                {
                    Debug.Log("LevelCompleteForLevel1");
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Application.LoadLevel("LevelComplete");
                }
                else
                {
                    Buttons.gameObject.SetActive(true);
                    Buttons1.gameObject.SetActive(true);
                    Buttons2.gameObject.SetActive(true);
                    PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
                    Debug.Log("ChangeCam");
                    carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
                    carCamera.GetComponent<RCCCamManager>().ChangeCamera();
                }
                break;

            // Any other "SelectedLevel" value does nothing. The buttons hidden by
            // LevelCompletCount then stay hidden, and the camera stays at index 5.
            default:
                break;

        }
            
    }
}
