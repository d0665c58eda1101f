/*
 * Walks this object toward MoveToObj at 2 units per second and, once within 0.5 units, sets the
 * Animator's "ToGoAnim" to AnimInt every frame.
 */
using UnityEngine;

public class DropCharsMove : MonoBehaviour {

    public GameObject MoveToObj;
    public Animator Anim;
    public int AnimInt;
    void Start ()
    {
        Anim = gameObject.GetComponent<Animator>();
     }
    void Update ()
{
        transform.position = Vector3.MoveTowards(transform.position, MoveToObj.transform.position, Time.deltaTime * 2);
        if (Vector3.Distance(transform.position, MoveToObj.transform.position) < 0.5f)
        {
            Anim.SetInteger("ToGoAnim", AnimInt);
        }
    }
	
}
