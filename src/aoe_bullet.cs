/*
 * Plays a hit effect chosen by aoeID and follows targetMon while it exists. Every effect dies
 * after 0.66 s; once a followed target is gone, IDs other than 2 and 4 vanish at once, while 2 and
 * 4 stay in place until the timer ends.
 */
using UnityEngine;

/// <summary>子弹爆炸特效</summary>
public class aoe_bullet : MonoBehaviour
{
    /// <summary>动画播放器”Bullet“</summary>
    public Animator myAnim;

    /// <summary>Aoe特效没播放完毕时，自己销毁时的数值传达</summary>
    public int aoeID;

    /// <summary>跟随怪物</summary>
    public Transform targetMon;
    private void Awake()
    {
        Destroy(gameObject, 0.66f);
    }

    private void Update()
    {
        if (targetMon)
        {
            transform.position = targetMon.transform.position;
            DesMeCan = true;

        }
        if (targetMon == null && DesMeCan && MeNotFollow())
        {
            Destroy(gameObject);

        }
        // Runs every frame; the bullets set aoeID right after Instantiate, before the first
        // Update.
        if (myAnim && aoeID != 0)
        {
            switch (aoeID)
            {
                default: break;
                case 1: myAnim.SetBool("fireball_blast", true); break;

                case 2: myAnim.SetBool("icaball_blast", true); break;

                case 3: myAnim.SetBool("lightning_blast", true); break;

                 case 4: myAnim.SetBool("firepillar_blast", true); break;

                case 5: myAnim.SetBool("poison_blast", true); break;
            }

        }
        else
        {
            // Logs every frame while no Animator is assigned or aoeID is 0.
            Debug.Log(gameObject+"动画获取出错");
        }
    }

    private bool DesMeCan;

    private bool MeNotFollow()
    {
        return aoeID != 2 && aoeID != 4;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }
}
