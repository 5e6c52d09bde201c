/*
 * A skill button that, when pressed, lowers the shot interval and raises bullet speed. The buff
 * lasts 2000 frames, and the child image's fill shows a 2200-frame cooldown. Presses made while
 * the skill is active are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackSpeedButton : MonoBehaviour
{
    private Button MyButton;
    Image chidImage;

    private void Awake()
    {
        MyButton = GetComponent<Button>();
        MyButton.onClick.AddListener(OnMybutton);
        chidImage = GetComponentInChildren<Image>();
    }

    /// <summary>
    /// These are counted in Update calls, not seconds: the buff ends at frame 2000, while the fill
    /// reaches 1 at frame 2200 (for example, it shows 0.5 at frame 1100).
    /// </summary>
    float CDtime = 2200;
    float CDtime01 = 0;
    float skilltime = 2000;
    bool Onskill;

    void OnMybutton()
    {
        if (Onskill)
            return;

        Onskill = true;
        everSkillS.playershootSpeed -= everSkillS.playershootSkill01;
        everSkillS.playerbulletSpeed += everSkillS.playerbulletSpeedSkill01;
    }

    private void Update()
    {
        if (Onskill && CDtime01 < CDtime)
        {
            CDtime01++;
            if (CDtime01 == skilltime)
            {
                everSkillS.playershootSpeed += everSkillS.playershootSkill01;
                everSkillS.playerbulletSpeed -= everSkillS.playerbulletSpeedSkill01;
            }
            chidImage.fillAmount = CDtime01 / CDtime;
        }
        else if (Onskill && CDtime01 >= CDtime)
        {
            CDtime01 = 0;
            chidImage.fillAmount = 1;
            Onskill = false;
        }
    }
}
