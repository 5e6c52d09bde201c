/*
 * Catches drags on the area behind the stick. A new drag moves the stick to the touch point, and
 * later drag events are forwarded to JoyStick. While the area is touched, Update pulls the stick
 * toward the pointer once they are more than 50 units apart, by at most eventhings.JoyMove per
 * frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class JoyStickback : MonoBehaviour, IDragHandler, IEndDragHandler, IInitializePotentialDragHandler
{
    public GameObject joystick;
    public bool onT;
    public Vector2 DragPos;

    public void OnDrag(PointerEventData eventData)
    {
        onT = true;     
        DragPos = eventData.position;
        joystick.GetComponent<JoyStick>().OnDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        onT = false;
        joystick.GetComponent<JoyStick>().OnEndDrag(eventData);
    }

    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        joystick.transform.position = eventData.position;
    }

    private void Update()
    {
        if (onT)
        {
            if (Vector2.Distance(DragPos, joystick.transform.position) > 50)
            {
                joystick.transform.position = Vector2.MoveTowards(joystick.transform.position, DragPos, eventhings.JoyMove);
            }
        }
    }


}
