/*
 * Turns pointer presses and drags on a UI image into a direction held in static fields, and moves
 * the child knob image to match. Down and drag set InputVector on the X-Z plane, clamped to length
 * 1; up clears it and recentres the knob.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NewTouch : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{

    private Image bgImage;
    private Image joystickImage;
    public static Vector3 InputVector;
    public static bool ClickingPlayerJoystick;
    public GameObject CameraObj;
    // Use this for initialization
    void Start ()
    {
        ClickingPlayerJoystick = false;
        bgImage = GetComponent<Image>();
        joystickImage = transform.GetChild(0).GetComponent<Image>();
	}
	
    public virtual void OnDrag(PointerEventData ped)
    {
        ClickingPlayerJoystick = true;
        Vector2 pos;
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImage.rectTransform,ped.position,ped.pressEventCamera,out pos))
        {
            pos.x = (pos.x / bgImage.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);
            
            // The +1 and -1 map local x from -width..0 and local y from 0..height onto -1..1; a
            // point at (-0.25, 0.75) of the size gives (0.5, 0, 0.5).
            InputVector = new Vector3(pos.x * 2 + 1, 0, pos.y * 2 - 1 );
            // A corner such as (1, 0, 1) has length about 1.41 and is scaled to about (0.71, 0,
            // 0.71), keeping the stick's reach round.
            InputVector = (InputVector.magnitude > 1.0f) ? InputVector.normalized : InputVector;
            joystickImage.rectTransform.anchoredPosition = new Vector3(InputVector.x * (bgImage.rectTransform.sizeDelta.x/2), InputVector.z * (bgImage.rectTransform.sizeDelta.y/2));
        }
    }
    public virtual void OnPointerDown(PointerEventData ped)
    {
        ClickingPlayerJoystick = true;
        // Calling OnDrag here moves the knob on the first touch, before any drag event arrives.
        OnDrag(ped);
    }
    public virtual void OnPointerUp(PointerEventData ped)
    {
        ClickingPlayerJoystick = false;
        InputVector = Vector3.zero;
        joystickImage.rectTransform.anchoredPosition = Vector3.zero;
    }
	// Update is called once per frame
	void Update ()
    {
		if(Input.GetMouseButtonDown(0))
        {

        }
	}
}
