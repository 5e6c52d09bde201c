/*
 * Implements an on-screen stick. Dragging moves the child knob within maxDis of the centre and
 * publishes static h and v values from -1 to 1, plus the knob's signed angle. Ending a drag
 * recentres the knob, zeroes h and v and makes both images transparent. A drag that starts on the
 * stick marks the parent JoyStickback as touched.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JoyStick : MonoBehaviour, IDragHandler, IEndDragHandler, IInitializePotentialDragHandler

{
    public static float h;//水平暂存
    public static float v;//垂直暂存
    public float maxDis;//最大距离
    public static float angle;

    private RectTransform childRectTrans;//获取子图片
    private bool meONDrag;
    Color JoyAcolor;
    Color JoyBcolor;
    private void Start()
    {
        childRectTrans = transform.GetChild(0) as RectTransform;//保存子图片
        JoyAcolor = GetComponent<Image>().color;
        JoyBcolor = childRectTrans.gameObject.GetComponent<Image>().color;
    }

    private void Update()
    {
        // Measures the angle from the stick's up toward the knob, positive counterclockwise; a
        // knob straight to the right gives -90.
        angle = Vector3.SignedAngle(transform.up, transform.GetChild(0).position - transform.position, Vector3.forward);
    }

    public void OnDrag(PointerEventData eventData)//拖动过程方法
    {
        GetComponent<Image>().color = JoyAcolor;
        childRectTrans.gameObject.GetComponent<Image>().color = JoyBcolor;
        Vector3 tempV3;//临时记录的位置
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(transform as RectTransform, eventData.position, eventData.pressEventCamera, out tempV3))
        {
            childRectTrans.position = tempV3;
            // Clamping keeps the knob within maxDis. For example, with maxDis 100, a pointer 150
            // to the right gives (100, 0), so h becomes 1.
            childRectTrans.anchoredPosition = Vector2.ClampMagnitude(childRectTrans.anchoredPosition, maxDis);
            GetHV();
        }
        // meONDrag is set only when the drag began on the stick itself; in that case the parent's
        // drag target also follows the pointer.
        if (meONDrag)
        {
            gameObject.transform.parent.GetComponent<JoyStickback>().DragPos = eventData.position; 
        }

    }

    public void OnEndDrag(PointerEventData eventData)//结束拖动
    {
        childRectTrans.anchoredPosition = Vector2.zero;//置零
        GetHV();


        Color c = JoyAcolor;
        Color _c = JoyBcolor;
        // Alpha zero hides both images, and OnDrag restores the saved colours on the next drag.
        c.a = _c.a = 0;
        GetComponent<Image>().color = c;
        childRectTrans.gameObject.GetComponent<Image>().color = _c;
        meONDrag = false;
        gameObject.transform.parent.GetComponent<JoyStickback>().onT = false;

    }
    void GetHV()
    {
        // maxDis must be nonzero; at 0 these divisions give infinity or NaN.
        h = childRectTrans.anchoredPosition.x / maxDis;
        v = childRectTrans.anchoredPosition.y / maxDis;
    }


    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
        meONDrag = true;
        gameObject.transform.parent.GetComponent<JoyStickback>().onT = true;
    }
}
