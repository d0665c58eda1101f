/*
 * Drives a CharacterController from an on-screen stick. A press on this UI element arms it, and
 * while the mouse button stays down the knob follows the pointer, its offset becomes a -1..1
 * direction, and the character moves, turns and plays its moving animation each frame. On release
 * the knob slides back and the idle value is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoystickNew : MonoBehaviour,IPointerDownHandler
{

    public GameObject button;
    private Vector2 initPos;
    public float Radious;
    public CharacterController Chare;

    public float xValue;
    public float yValue;

   
    void Awake()
    {
        // rect.max.x is the distance from the pivot to the right edge, used as the knob's travel
        // limit on each axis.
        Radious = GetComponent<RectTransform>().rect.max.x;
        Debug.Log(GetComponent<RectTransform>().rect.max.x);
        initPos = button.transform.position;
        Debug.Log("init" + initPos);
    }
    private bool active;
    public virtual void OnPointerDown(PointerEventData ped)
    {
        active = true;
    }

    void Update()
    {
        if (Input.GetMouseButton(0) && active)
        {
            Vector3 touchPos = Input.mousePosition;
            touchPos.x = Mathf.Clamp(touchPos.x, initPos.x - Radious, initPos.x + Radious);
            touchPos.y = Mathf.Clamp(touchPos.y, initPos.y - Radious, initPos.y + Radious);
            button.transform.position = Vector2.Lerp(button.transform.position, touchPos, Time.deltaTime * 50);
            xValue = (button.transform.position.x - initPos.x) / Radious;
            // Screen y grows upward, so yValue is negative when the knob is above its start; with
            // the knob Radious to the right, xValue is 1 and the move is (0, 0, 1) times 0.05 per
            // frame.
            yValue = (initPos.y- button.transform.position.y)/ Radious;
            var move = new Vector3(yValue, 0, xValue);
            Chare.Move(move * 0.05F);
            // With the knob at the centre there is no direction, so the facing is kept.
            if (move != Vector3.zero)
            {
                Chare.transform.rotation = Quaternion.LookRotation(move, Chare.transform.up);
            }
            Chare.gameObject.GetComponent<Animator>().SetInteger("Present",1);
        }
        else
        {
            button.transform.position = Vector2.Lerp(button.transform.position, initPos, Time.deltaTime * 50);
            active = false;
            Chare.gameObject.GetComponent<Animator>().SetInteger("Present",2);
        }

    }
}
