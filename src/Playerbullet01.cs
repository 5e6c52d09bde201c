/*
 * Flies a fire bullet along its own up axis at everSkillS.playerbulletSpeed until
 * everSkillS.bulletdeadTime runs out or it touches a collider, where it spawns an aoe_bullet
 * effect with ID 1 that tracks the hit object.
 */
using UnityEngine;

public class Playerbullet01 : MonoBehaviour
{
    /// <summary>爆炸特效的预制体</summary>
    public GameObject prefabAoe_effects;

    public Animator myAnim;

    /// <summary>DoAnim</summary>
    private bool doAnim;
    private void Start()
    {
        //销毁自己
        Destroy(gameObject, everSkillS.bulletdeadTime);
    }

    private void Update()
    {
        //自己往上飞
        transform.Translate(Vector2.up * Time.deltaTime * everSkillS.playerbulletSpeed);
        // Sets the bullet01 animator flag once, and only when an Animator is assigned.
        if (myAnim&&!doAnim)
        {
            doAnim = true;
            myAnim.SetBool("bullet01", true);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        //销毁自己，生成爆炸特效（子弹自己消失的协程先守下）
        var BulletAoe = Instantiate(prefabAoe_effects, collision.transform.position, Quaternion.identity);
        BulletAoe.GetComponent<aoe_bullet>().aoeID = 1;
        BulletAoe.GetComponent<aoe_bullet>().targetMon = collision.transform;
        Destroy(gameObject);
    }
}
