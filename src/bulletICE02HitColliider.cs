/*
 * A 0.1-second hit area that sends OnIceAoe to every Monster-tagged collider that enters it before
 * it is destroyed.
 */
using UnityEngine;

public class bulletICE02HitColliider : MonoBehaviour
{

    private void Awake()
    {
        Destroy(gameObject, 0.1f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Monster")
        {
            collision.SendMessage("OnIceAoe");
        }
    }
}
