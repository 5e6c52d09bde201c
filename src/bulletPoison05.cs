/*
 * A poison bullet that flies along its local up axis and starts its animation once myAnim is
 * assigned. On touching any collider it spawns a poison cloud bound to that object and destroys
 * itself.
 */
using UnityEngine;

public class bulletPoison05 : MonoBehaviour
{
    public GameObject prefabAoe_effects;

    internal Animator myAnim;
    bool doAnim;

    /// <summary>
    /// 消亡时间
    /// </summary>
    private void Start()
    {
        // The lifetime is read once at spawn from the shared skill settings.
        Destroy(gameObject, everSkillS.bulletPoisondeadTime);
    }

    private void Update()
    {
        transform.Translate(Vector2.up * Time.deltaTime * everSkillS.playerbulletPoisonSpeed);
        if (myAnim && !doAnim)
        {
            doAnim = true;
            myAnim.SetBool("bullet05", true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        GameObject myaoe = Instantiate(prefabAoe_effects, collision.transform.position, Quaternion.identity);
        myaoe.GetComponent<aoe_bullet>().aoeID = 5;
        myaoe.GetComponent<aoe_bullet>().targetMon = collision.transform;
        Destroy(gameObject);
    }
}
