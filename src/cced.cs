/*
 * Sits on a child that carries an Animator and hands that Animator to whichever of the listed
 * components exists on itself or a parent.
 */
using UnityEngine;

public class cced : MonoBehaviour
{
    private void Awake()
    {
        // Each check is separate, so an object with several of these components gives the same
        // Animator to all of them; with none of them nothing happens.
        if(GetComponentInParent<MonHP>())
        {
            GetComponentInParent<MonHP>().myAnim = GetComponent<Animator>();
        }
        if(GetComponentInParent<Hero_controller>())
        {
            GetComponentInParent<Hero_controller>().myAnimator = GetComponent<Animator>();
        }
        if(GetComponentInParent<Playerbullet01>())
        {
            GetComponentInParent<Playerbullet01>().myAnim = GetComponent<Animator>();
        }

        if (GetComponentInParent<PlayerbulletICE02>())
        {
            GetComponentInParent<PlayerbulletICE02>().myAnim = GetComponent<Animator>();
        }

        if (GetComponentInParent<bulletPoison05>())
        {
            GetComponentInParent<bulletPoison05>().myAnim = GetComponent<Animator>();
        }

        if(GetComponentInParent<aoe_bullet>())
        {
            GetComponentInParent<aoe_bullet>().myAnim = GetComponent<Animator>();
        }

        if(GetComponentInParent<Skillbullet05>())
        {
            GetComponentInParent<Skillbullet05>().myAnim = GetComponent<Animator>();
        }
    }
    
}
