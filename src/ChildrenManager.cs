/*
 * Queues a bus's child passengers. Start records which children are active, and Update waits until
 * an RCCCarCameraConfig exists, then pairs active child N with the scene object stopN.
 * MoveTowardsBus walks the children to their stops one after another and sends each the
 * EnterIntoBus message. MoveObject does the timed position and rotation blend for each walk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChildrenManager : MonoBehaviour
{
    public GameObject [] children;
    int activechildren;
    public List<GameObject> activechilds = new List<GameObject>();
    public List<GameObject> queuepos = new List<GameObject>();
    public Transform PlayerObj;

    int f;
    // Start is called before the first frame update
    void Start()
    {
        CheckForChildrenActive();
        Invoke("Test", 0.5f);



    }

    void Test()
    {
    }

    /// <summary>
    /// Only children active in the hierarchy at Start are counted, and their order in this list
    /// decides which stop each one gets.
    /// </summary>
    void CheckForChildrenActive()
    {
        for (int i = 0; i < children.Length; i++)
        {
            if (children[i].gameObject.activeInHierarchy)
            {
                activechildren += 1;
                activechilds.Add(children[i].gameObject);
            }
        }

    }

    public GameObject[] totalstopobjs = new GameObject[5];
    public void GetBusQueuePoints()
    {
        // finding all stop objs
       

        for (int i = 0; i < 5; i++)

        {

            totalstopobjs[i] = GameObject.Find("stop" + (i +1).ToString());

        }

        // getting exact queue points
        for (int i = 0; i < activechildren  ; i++)

        {
            // Indexes match activechilds, so the first active child gets stop1; GameObject.Find
            // returns only active objects, so an inactive stop yields null here.
            queuepos.Add(totalstopobjs[i].gameObject);
        }


    }

    /// <summary>
    /// Child f begins walking 2 + 0.8f + 0.4 seconds after this starts, e.g. the third child (f =
    /// 2) at 4.0 s; its 3-second walk keeps running while later children start.
    /// </summary>
    IEnumerator MoveTowardsBus()
    {
        yield return new WaitForSeconds(2f);
        f = 0;
        while (f < activechildren)
        {
            yield return new WaitForSeconds(0.4f);

            activechilds[f].gameObject.GetComponent<Animator>().SetBool("walk", true);
            activechilds[f].gameObject.GetComponent<Animator>().speed = 1.6f;

            StartCoroutine(MoveObject(activechilds[f].gameObject.transform, activechilds[f].transform.position, queuepos[f].transform.position, 3f,
                activechilds[f].transform.rotation, queuepos[f].transform.rotation));



            yield return new WaitForSeconds(0.4f);

            activechilds[f].gameObject.SendMessage("EnterIntoBus");

            f = f+1;

        }

    }

    // Update is called once per frame
    void Update()
    {
        //gets the bus queue points
        if(PlayerObj == null && FindObjectOfType<RCCCarCameraConfig>() != null)
        {
            // Queue points are gathered on the first frame the bus's camera config is in the scene;
            // until then this check repeats every frame.
            PlayerObj = FindObjectOfType<RCCCarCameraConfig>().transform;

            GetBusQueuePoints();
        }
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time , Quaternion startrot , Quaternion endrot)
    {
        var i = 0.0f;
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            // i grows by the share of the duration each frame covers; Lerp clamps t, so the final
            // frame lands exactly on the end pose even when i overshoots 1.
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            thisTransform.rotation = Quaternion.Lerp(startrot, endrot, i);
            yield return null;
        }

    }
}
