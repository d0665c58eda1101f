/*
 * Drives one child passenger through boarding and leaving the bus. Start gathers this child's path
 * points, named after the object plus 1 to 5. EnterIntoBus walks the child to bustrigger and along
 * those points, seats it, then sets the steering wheel flag, opens the selected bus's doors and
 * shows the driving buttons. CheckNewPoints later builds the reverse path and hands it to
 * DropChildren, which walks the child back out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChildrenTest : MonoBehaviour
{
    public Animator anim;
    public Transform goal;
   public GameObject t1;
    GameObject carCamera;

    /// <summary>
    /// Holds whichever instance ran Awake last, so with several children in a scene only one is
    /// reachable through it.
    /// </summary>
    public static ChildrenTest instance;

    public GameObject ColliderObj;
    public GameObject ButtonsObj;
    public GameObject ButtonsObj1;
    public GameObject ButtonsObj2;

    public GameObject BusDoor1;
    public GameObject Bus2Door1;
    public GameObject Bus2Door2;
    public GameObject Bus3Door1;
    public GameObject Bus3Door2;
    public GameObject Bus4Door1;
    public GameObject Bus4Door2;
    public GameObject Bus5Door1;
    public GameObject Bus5Door2;
    public GameObject Bus6Door1;
    public GameObject Bus7Door1;
    public GameObject Bus7Door2;
    public GameObject Bus8Door1;
    public GameObject Bus8Door2;

    private void Awake()
    {





        if (!Bus2Door1)
        {
            Bus2Door1 = GameObject.Find("BusM5Door");

        }
        // Cleared here so the steering wheel stays hidden until EnterIntoBus sets it back to 1
        // after boarding.
        PlayerPrefs.SetInt("CanShowSteeringWheel", 0);
        anim = GetComponent<Animator>();
        instance = this;
        // An RCCCamManager must be in the scene at Awake; EnterIntoBus later resets its camera
        // through this object.
        carCamera = FindObjectOfType<RCCCamManager>().gameObject;
        if(ButtonsObj1 == null)
        {
            ButtonsObj1 = GameObject.Find("Buttons1");

        }
        if (ButtonsObj2 == null)
        {
            ButtonsObj2 = GameObject.Find("Buttons2");
        }
    }
    // Start is called before the first frame update
    IEnumerator Start()
    {

        string getname = gameObject.name;


        if (gameObject.name == getname)
        {

            for (int i = 0; i < 5; i++)

            {
                // Points are looked up 0.2 s apart, so the list is complete about 1 s after Start;
                // for an object named Kid the names tried are Kid1 to Kid5, and missing ones are
                // skipped.
                yield return new WaitForSeconds(0.2f);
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
        // Retried every frame because these objects may appear only after Awake.
        if (!Bus2Door1)
        {
            Bus2Door1 = GameObject.Find("BusM5Door");

        }
        if (ButtonsObj1 == null)
        {
            ButtonsObj1 = GameObject.Find("Buttons1");

        }
        if (ButtonsObj2 == null)
        {
            ButtonsObj2 = GameObject.Find("Buttons2");
        }
    }

    IEnumerator EnterIntoBus()
    {
        ColliderObj.gameObject.SetActive(false);
        yield return new WaitForSeconds(3);
        anim.SetBool("walk", true);
        anim.speed = 1;

        t1 = GameObject.Find("bustrigger");
        // The walk to bustrigger lasts 1 s plus 0.3 s per point, e.g. 2.5 s for five points.
        StartCoroutine(MoveObject(gameObject.transform, transform.position, t1.transform.position, 1f + (points.Count * 0.3f), transform.rotation, t1.transform.rotation));



        yield return new WaitForSeconds(0.85f);
        for (int i = 0; i < points.Count; i++)
        {


            // Moves to successive points start 0.85 s apart and each lasts 1.6 s, so consecutive
            // moves overlap on the same transform.
            yield return new WaitForSeconds(0.85f);

            StartCoroutine(MoveObject(gameObject.transform, transform.position, points[i].transform.position, 1.6f, transform.rotation, points[i].transform.rotation));
            // Parenting to the point makes the child follow it afterwards; MoveChildsDestination
            // undoes this by clearing the parent.
            transform.parent = points[i].transform;

            // Only after the last point does the child stop walking and trigger the sit animation.
            if (i == points.Count - 1)
            {
                yield return new WaitForSeconds(0.85f);

                anim.SetBool("walk", false);
                anim.SetTrigger("sit");
            }
        }


      




        yield return new WaitForSeconds(3);

        print("now you have to show controls");

        // FirstTimePickedUp is raised to 2 here but left alone if it is already 2 or more.
        PlayerPrefs.SetInt("CanShowSteeringWheel", 1);
        if(PlayerPrefs.GetInt("FirstTimePickedUp") < 2)
        {
            PlayerPrefs.SetInt("FirstTimePickedUp", 2);
        }

        // SelectedBusNo picks the doors to open: buses 1, 2 and 6 have one door animator, buses 3,
        // 4, 5, 7 and 8 have two, and any other value opens none.
        if(PlayerPrefs.GetInt("SelectedBusNo") == 1)
        {

            BusDoor1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);



        }


        if (PlayerPrefs.GetInt("SelectedBusNo") == 2)
        {

            Bus2Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);



        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 3)
        {

            Bus3Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus3Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);


        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 4)
        {

            Bus4Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus4Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);



        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 5)
        {

            Bus5Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);

            Bus5Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);


        }
        if (PlayerPrefs.GetInt("SelectedBusNo") == 6)
        {

            Bus6Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);



        }

        if (PlayerPrefs.GetInt("SelectedBusNo") == 7)
        {

            Bus7Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
            Bus7Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);



        }

        if (PlayerPrefs.GetInt("SelectedBusNo") == 8)
        {

            Bus8Door1.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);


            Bus8Door2.gameObject.GetComponent<Animator>().SetInteger("OpenDoor", 1);
        }

        ButtonsObj.gameObject.SetActive(true);
        ButtonsObj1.gameObject.SetActive(true);
        ButtonsObj2.gameObject.SetActive(true);
        // The change count is zeroed before ChangeCamera is called, so that call starts from count
        // 0.
        carCamera.GetComponent<RCCCamManager>().cameraChangeCount = 0;
        carCamera.GetComponent<RCCCamManager>().ChangeCamera();
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, Quaternion startrot, Quaternion endrot)
    {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            thisTransform.rotation = Quaternion.Lerp(startrot, endrot, i);
            yield return null;
        }
    }

    /// <summary>
    /// Moves the child to each object in test one second apart, each move lasting 1 s, and leaves
    /// t1 on the last one.
    /// </summary>
    IEnumerator Child1Points(GameObject[] test)
    {
        for (int i = 0; i < test.Length; i++)
        {
            yield return new WaitForSeconds(1);
            t1 = test[i];
            StartCoroutine(MoveObject(gameObject.transform, transform.position, t1.transform.position, 1f, transform.rotation, t1.transform.rotation));

        }
    }

    public List<GameObject> points = new List<GameObject>();
    public List<GameObject> newpoints = new List<GameObject>();
    public void DropChildren()
    {
        StartCoroutine("MoveChildsDestination");
    }

    IEnumerator MoveChildsDestination()
    {
        print("change camera here");
        // Unparenting first stops the child from following its seat point while it walks out.
        transform.parent = null;
        yield return new WaitForSeconds(1);
        for (int j = 0; j < newpoints.Count; j++)
        {
            yield return new WaitForSeconds(0.85f);
            // Targets the point's rotation turned 180 degrees about y, e.g. a point with yaw 30
            // gives yaw -150, so the child faces the opposite way.
            Quaternion rot = Quaternion.Euler(newpoints[j].transform.eulerAngles.x, newpoints[j].transform.eulerAngles.y - 180,
                newpoints[j].transform.eulerAngles.z);
            StartCoroutine(MoveObject(gameObject.transform, transform.position, newpoints[j].transform.position, 1f, transform.rotation, rot));
            // The pause scales with the path length, e.g. 2.4 s per step for eight points, and
            // walk is set only after that pause.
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
        // newpoints becomes the same list as points, not a copy, so reversing it and the adds
        // below all change points too.
        newpoints = points;
        newpoints.Reverse();
        t1 = GameObject.Find("bustrigger");
        // After the reversed seat points come bustrigger and stop1, then the name plus d1 to d3
        // points added below, which land at the end of the same list.
        newpoints.Add(t1);
        GameObject t2 = GameObject.Find("stop1");
        newpoints.Add(t2);
        string getname = gameObject.name;


        if (gameObject.name == getname)
        {

            for (int i = 0; i < 3; i++)

            {
                yield return new WaitForSeconds(0.2f);
                string pointName = getname + "d" + (i + 1).ToString();
                print(pointName);
                GameObject point = GameObject.Find(pointName);
                if (point != null)
                {
                    points.Add(point);
                }

            }

        }

        // DropChildren runs only after all three lookups, about 0.6 s later, so the walk uses the
        // full list.
        DropChildren();
    }
}
