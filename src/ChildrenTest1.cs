/*
 * Moves a child character along named scene points into a bus and back out again, using
 * coroutines. Start collects the points named after this object with suffixes 1 to 5. EnterIntoBus
 * walks the child through them, parents it to each one and plays sit. It then updates a
 * first-pickup PlayerPrefs flag, opens a bus door, swaps the collider object for the buttons
 * object and resets the car camera. CheckNewPoints reverses that list, adds bustrigger, stop1 and
 * the "d" points, and DropChildren walks the child along it. Every move is a MoveObject coroutine,
 * and all of them share anim, points and t1.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class ChildrenTest1 : MonoBehaviour {

    public System.Collections.Generic.List<GameObject> points = new System.Collections.Generic.List<GameObject>();
    public Animator anim;

    [Header("Children Points")]
    public Transform goal;
    public System.Collections.Generic.List<GameObject> newpoints = new System.Collections.Generic.List<GameObject>();
    public GameObject t1;
    private GameObject carCamera;
    /// <summary>
    /// Set in Awake to whichever ChildrenTest1 woke last, so with several children in a scene it
    /// refers to only one of them.
    /// </summary>
    public static ChildrenTest1 instance;

    public GameObject ColliderObj, ButtonsObj;
    public GameObject BusDoor1, BusDoor11;
    void Awake()
    {
      
        anim = GetComponent<Animator>();
        instance = this;
        // Needs an RCCCamManager in the scene; if FindObjectOfType finds none, reading .gameObject
        // throws here.
        carCamera = FindObjectOfType<RCCCamManager>().gameObject;

    }

    // Use this for initialization
    IEnumerator Start()
    {

        
        string getname = gameObject.name;
        if (gameObject.name == getname)
        {
            for (int i = 0; i < 5; i++)
            {
                yield return new WaitForSeconds(0.2f);
                // For an object named Kid this looks up Kid1 to Kid5, one every 0.2 s, so the list
                // is filled about 1 s after Start. GameObject.Find skips inactive or missing
                // names, and the rest keep their suffix order.
                string pointName = getname + (i + 1).ToString();
                GameObject point = GameObject.Find(pointName);
                if (point != null)
                {
                    points.Add(point);
                }
            }
        }

     
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator EnterIntoBus()
    {
        yield return new WaitForSeconds(3.0f);
        anim.SetBool("walk", true);
        anim.speed = 1.0f;
        t1 = GameObject.Find("bustrigger");
        // The walk to bustrigger lasts 1 s plus 0.5 s per point, e.g. 3.5 s with 5 points.
        StartCoroutine(MoveObject(this.gameObject.transform, transform.position, (t1.transform.position), (1.0f + (points.Count * 0.5f)), transform.rotation, t1.transform.rotation));
        yield return new WaitForSeconds(0.85f);

        for (int k = 0; k < points.Count; k++)
        {
            yield return new WaitForSeconds(0.85f);
            StartCoroutine(MoveObject(this.gameObject.transform, transform.position, (points[k].transform.position), 1.6f, transform.rotation, points[k].transform.rotation));
            // Parenting to the point makes the child keep following that point's transform after
            // the move.
            this.transform.parent = points[k].transform;
            // Only at the last point: wait, stop walking, then trigger the sit animation.
            if (k == points.Count - 1)
            {
                yield return new WaitForSeconds(0.85f);
                anim.SetBool("walk", false);
                anim.SetTrigger("sit");
            }
        } 

        yield return new WaitForSeconds(3.0f);

        print("now you have to show controls");
        // Raises FirstTimePickedUp to at least 2. An existing value of 3 skips this and matches
        // the next check instead, which sets 4 and loads LevelComplete.
        if (PlayerPrefs.GetInt("FirstTimePickedUp") < 2)
        {
            PlayerPrefs.SetInt("FirstTimePickedUp", 2);
        }

        //second 
        if (PlayerPrefs.GetInt("FirstTimePickedUp") == 3)
        {
            Debug.Log("Showthe Secod Popuop");
            PlayerPrefs.SetInt("FirstTimePickedUp", 4);
            Application.LoadLevel("LevelComplete");
        }

        //opening doors of bus here
        BusDoor1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
        // show btns simulator
        ColliderObj.gameObject.SetActive(false);
        ButtonsObj.gameObject.SetActive(true);

        carCamera.GetComponent<RCCCamManager>().cameraChangeCount = -1;
        carCamera.GetComponent<RCCCamManager>().ChangeCamera();

    }

    /// <summary>
    /// Interpolates position and rotation over time seconds. i grows by deltaTime/time each frame,
    /// so with time 2 at 60 fps it takes about 120 frames. A time of 0 gives an infinite rate and a
    /// jump to the end on the first frame.
    /// </summary>
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, Quaternion startrot,Quaternion endrot)
    {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            // Vector3.Lerp and Quaternion.Lerp clamp i to 1, so the last frame's overshoot still
            // lands exactly on endPos and endrot.
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            thisTransform.rotation = Quaternion.Lerp(startrot, endrot, i);
            yield return null;
        }

    }

    IEnumerator Child1Points(GameObject[] test)
    {
        for (int i = 0; i < test.Length; i++)
        {
            yield return new WaitForSeconds(1.0f);
            t1 = test[i];
            StartCoroutine(MoveObject(this.gameObject.transform, transform.position, (t1.transform.position), 1.0f, transform.rotation, t1.transform.rotation));

        }
    }

    public void DropChildren()
    {
      

        StartCoroutine("MoveChildsDestination");
    }

    IEnumerator MoveChildsDestination()
    {
        print("change camera here");
        // Detaches from the point it was last parented to in EnterIntoBus, so it no longer follows
        // that point.
        this.transform.parent = null;
        yield return new WaitForSeconds(1.0f);
        
        for (int n=0;n<newpoints.Count;n++) 
        {
            yield return new WaitForSeconds(0.85f);
            // Keeps the point's pitch and roll but turns its yaw by 180 degrees, so the child ends
            // up facing opposite the point's forward; a point at yaw 90 gives -90.
            Quaternion rot = Quaternion.Euler(newpoints[n].transform.eulerAngles.x, newpoints[n].transform.eulerAngles.y-180.0f, newpoints[n].transform.eulerAngles.z);
            StartCoroutine(MoveObject(this.gameObject.transform, transform.position, (newpoints[n].transform.position), 1.0f, transform.rotation, rot));
          
           
            // The pause after each move grows with the list, e.g. 8 points wait 2.4 s after every
            // 0.85 s step.
            yield return new WaitForSeconds(newpoints.Count*0.3f);
            anim.SetBool("walk", true);
            print("here add child photos clicking and random animations");
        }
    }

    public void CheckNewPoints()
    {
        StartCoroutine("GetNewpoints");
    }
    IEnumerator GetNewpoints()
    {
        // Assigns the same list object, not a copy. Reverse and the Adds below therefore change
        // points too, and the "d" points added to points in the loop end up after stop1 in
        // newpoints.
        newpoints = points;
        newpoints.Reverse();
        t1 = GameObject.Find("bustrigger");
        newpoints.Add(t1);
        GameObject t2 = GameObject.Find("stop1");
        newpoints.Add(t2);

        string getname = gameObject.name;
        if (gameObject.name == getname)
        {
            for (int i = 0; i < 3; i++)
            {
                yield return new WaitForSeconds(0.2f);
                // For Kid these are Kidd1 to Kidd3.
                string pointName = getname + "d" + (i + 1).ToString();
                print(pointName);
                GameObject point = GameObject.Find(pointName);
                if (point != null)
                {
                    points.Add(point);
                }
            }
        }

        // Runs only after the three 0.2 s lookups, about 0.6 s after CheckNewPoints.
        DropChildren();

    }
}
