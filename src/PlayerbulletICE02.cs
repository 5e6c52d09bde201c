/*
 * Ice version of the fire bullet: the same upward flight and hit handling with its own speed and
 * lifetime, effect ID 2, and an extra hit prefab spawned at the contact point.
 */
using UnityEngine;

public class PlayerbulletICE02 : MonoBehaviour
{
    /// <summary>爆炸特效的预制体</summary>
    public GameObject prefabAoe_effects;


    /// <summary>碰撞后特效</summary>
    public GameObject myhitColl;

    /// <summary>
    /// Internal, so Unity does not serialize it from the Inspector; the animator flag fires only if
    /// code assigns it.
    /// </summary>
    internal Animator myAnim;

    /// <summary>DoAnim</summary>
    private bool doAnim;
    private void Start()
    {
        //销毁自己
        Destroy(gameObject, everSkillS.bullet02deadTime);
    }

    private void Update()
    {
        //自己往上飞
        transform.Translate(Vector2.up * Time.deltaTime * everSkillS.playerbullet02ICESpeed);
        if (myAnim && !doAnim)
        {
            doAnim = true;
            myAnim.SetBool("bullet02", true);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //销毁自己，生成爆炸特效（子弹自己消失的协程先守下）
        var BulletAoe = Instantiate(prefabAoe_effects, collision.transform.position, Quaternion.identity);
        // ID 2 makes aoe_bullet stay where the target was after it is destroyed, instead of
        // vanishing at once.
        BulletAoe.GetComponent<aoe_bullet>().aoeID = 2;
        BulletAoe.GetComponent<aoe_bullet>().targetMon = collision.transform;
        Instantiate(myhitColl, collision.transform.position, Quaternion.identity);
        Destroy(gameObject);
    }
}
