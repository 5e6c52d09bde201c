/*
 * Lives 0.1 s and sends OnFireAoe to each Monster-tagged collider that enters it.
 */
using UnityEngine;

/// <summary>火焰滞留碰撞器</summary>
public class bulletFire04hitCollider : MonoBehaviour
{
    private void Awake()
    {
        Destroy(gameObject, 0.1f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Monster")
        {
            collision.SendMessage("OnFireAoe");
        }
    }

}
