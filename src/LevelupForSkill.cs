/*
 * Drives the skill-point panel: levelupUI slides it up, each of the three buttons spends one point
 * from the shared eventhings.Startskillpoint and refreshes the label, and the panel slides back
 * down when points run out. Both slides repeat a 9-unit step every 0.05 s, and stopbutton cancels
 * them after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelupForSkill : MonoBehaviour
{
    public GameObject uilevelupskill;

    public Button button1;
    public Button button2;
    public Button button3;
    public Text text_skillpoint;
    public static LevelupForSkill _LevelupForSkill;

    private int skillpoint;
    void Start()
    {
        if (_LevelupForSkill==null)
        {
            _LevelupForSkill = this;
        }
        else 
        {
            Destroy(this);
        }

        button1.onClick.AddListener(upUI);
        button2.onClick.AddListener(upUI);
        button3.onClick.AddListener(upUI);
        skillpoint = eventhings.Startskillpoint;

        text_skillpoint.text = "技能点：" + eventhings.Startskillpoint + " 点";
    }

    private void upUI()
    {
        eventhings.Startskillpoint--;
        text_skillpoint.text = "技能点：" + eventhings.Startskillpoint + " 点";
        // The panel slides away once the last point is spent.
        if (eventhings.Startskillpoint < 1)
        {
             text_skillpoint.text = "技能点：" + eventhings.Startskillpoint + " 点";
            InvokeRepeating("moveDownUI", 0, 0.05f);
            Invoke("stopbutton",1f);
        }

    }

    //UI上下移
    public void levelupUI()//升级UI到来
    {
        InvokeRepeating("moveUpUI", 0, 0.05f);
        Invoke("stopbutton",1f);
    }

    private void moveUpUI()
    {
        RectTransform rectButton = uilevelupskill.GetComponent<RectTransform>();
        // Runs about 20 times in the second before stopbutton, so the panel rises roughly 180
        // units; moveDownUI uses the same step and timing.
        rectButton.position += Vector3.up * 9;
    }

    private void moveDownUI()
    {
        RectTransform rectButton = uilevelupskill.GetComponent<RectTransform>();
        rectButton.position += Vector3.down * 9;
    }

    private void stopbutton()
    {
        // Cancels every pending Invoke on this component, ending whichever slide is running.
        CancelInvoke();
    }
}
