/*
 * Queues child passengers the same way as ChildrenManager, except the stop lookup runs once in
 * Start instead of waiting for a camera config in Update. Because of this, stop1 to stop5 must
 * already exist and be active when Start runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChildrenManager1 : MonoBehaviour
{
    public GameObject[] children;
    int activechildren;
    public List<GameObject> activechilds = new List<GameObject>();
    public List<GameObject> queuepos = new List<GameObject>();

    int f;
    // Start is called before the first frame update
    void Start()
    {
        // Counting must come first: GetBusQueuePoints takes one stop per counted active child, so
        // with the calls swapped it would fetch no queue points.
        CheckForChildrenActive();
        GetBusQueuePoints();
        
    }

 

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

            // Slot i holds the object named stop(i+1), e.g. slot 0 holds stop1, or null if none is
            // found.
            totalstopobjs[i] = GameObject.Find("stop" + (i + 1).ToString());

        }

     

        // getting exact queue points
        for (int i = 0; i < activechildren; i++)

        {
            queuepos.Add(totalstopobjs[i].gameObject);
        }


   

    }

    IEnumerator MoveTowardsBus()
    {
        yield return new WaitForSeconds(2f);
        f = 0;
        // Each pass waits 0.4 s, starts the child's 3-second walk to its stop, waits another 0.4 s
        // and then messages it to board, so boardings come 0.8 s apart after the first 2 s.
        while (f < activechildren)
        {
            yield return new WaitForSeconds(0.4f);

            activechilds[f].gameObject.GetComponent<Animator>().SetBool("walk", true);
            activechilds[f].gameObject.GetComponent<Animator>().speed = 1.6f;

            StartCoroutine(MoveObject(activechilds[f].gameObject.transform, activechilds[f].transform.position, queuepos[f].transform.position, 3f,
                activechilds[f].transform.rotation, queuepos[f].transform.rotation));




            yield return new WaitForSeconds(0.4f);

            activechilds[f].gameObject.SendMessage("EnterIntoBus");

            f = f + 1;

        }

    }

    // Update is called once per frame
    void Update()
    {
      
    }

    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time, Quaternion startrot, Quaternion endrot)
    {
        var i = 0.0f;
        // With time = 3, rate is 1/3, so at 60 frames per second i rises by about 0.0056 per frame
        // and the blend takes about 180 frames.
        var rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            thisTransform.rotation = Quaternion.Lerp(startrot, endrot, i);
            yield return null;
        }
       

    }

  
}
