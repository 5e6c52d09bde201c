/*
 * Briefly grows a disabled circle collider and its child sprite into an expanding wave that sends
 * every monster it hits into a death routine, then resets both. killallMonsStart enables the
 * collider, grows it every 0.03 s and stops after 0.8 s. That is about 27 steps, adding roughly
 * 13.5 to the radius and 4 to the sprite scale.
 */
using UnityEngine;

public class killAllmonster : MonoBehaviour
{
    public static killAllmonster _killAllmonster;

    private CircleCollider2D mycircleCollider2D;

    private float myrad;
    private void Awake() 
    {
        if(_killAllmonster != null)
        Destroy(this);
        else
        {
            _killAllmonster = this;
        }
        mycircleCollider2D = GetComponent<CircleCollider2D>();
        mycircleCollider2D.enabled = false;

        // The starting radius is kept so that endexpand can restore it.
        myrad = mycircleCollider2D.radius;
    }

    public void killallMonsStart()
    {
        mycircleCollider2D.enabled = true;
        InvokeRepeating("expand",0,0.03f);
        Invoke("endexpand",0.8f);
    }

    void expand()
    {
        mycircleCollider2D.radius += 0.5f;
        GetComponentInChildren<SpriteRenderer>().gameObject.transform.localScale += new Vector3(0.15f,0.15f,0);
    }

    void endexpand()
    {
        // CancelInvoke with no arguments stops every pending Invoke on this component, including
        // the repeating expand.
        CancelInvoke();
        mycircleCollider2D.radius = myrad;
        mycircleCollider2D.enabled = false;
        GetComponentInChildren<SpriteRenderer>().gameObject.transform.localScale = new Vector3(0.01f,0.01f,0);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // This assumes every collider hit carries MonHP.
        collision.gameObject.GetComponent<MonHP>().ImGOtoDead02();
    }
}
