/*
 * Runs a hero pickup. Every 4 s, starting after 1.5 s, it heads in a random direction. It turns
 * toward the player when it touches a buffwall. When the player touches it while fewer than
 * everEndless.maxGethero heroes are listed, it spawns heroPrefab and destroys itself. Its lifetime
 * is eventhings.buffdestroyTime, and it adjusts GamepLevel's nowMaxheroBuff counter as it appears
 * and disappears.
 */
using UnityEngine;

public class GetHeroS : MonoBehaviour
{
    public GameObject heroPrefab;
    private bool IcanMove;
    public Transform mySP;
    private void Start()
    {
        InvokeRepeating(nameof(randomMove),1.5f,4);
        // Raises nowMaxheroBuff; a pickup taken by the player or expiring lowers it again.
        Invoke(nameof(countAdd),0.1f);
        Invoke(nameof(expire), eventhings.buffdestroyTime);
    }

    private void expire()
    {
        GamepLevel._gamepLevel.nowMaxheroBuff -= 1;
        Destroy(gameObject);
    }

    private void countAdd()
    {
        GamepLevel._gamepLevel.nowMaxheroBuff += 1;
    }

    private void Update()
    {
        if (IcanMove)
        {
            // Translate moves along local up, so the z rotation set by randomMove or by the
            // buffwall turn decides the heading.
            transform.Translate(Vector2.up * Time.deltaTime * eventhings.buffMoveSpeed);
        }
    }

    private void randomMove()
    {
        IcanMove = true;
        transform.rotation = Quaternion.Euler(0, 0, Random.Range(0,360));

        if (mySP)
        {
            // Keeps mySP unrotated in world space while the root turns.
            mySP.rotation = Quaternion.identity;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" & eventhings.heroTranS.Count < everEndless.maxGethero)
        {
            // With fewer than 3 heroes, the new hero appears at the pickup; otherwise it appears
            // at the last hero in the chain.
            if (eventhings.heroTranS.Count < 3)
            {
                Instantiate(heroPrefab, transform.position, Quaternion.identity, eventhings.AllotherS_GameObject.transform);
            }
            else
            {
                Instantiate(heroPrefab, eventhings.heroTranS[eventhings.heroTranS.Count-1].position, Quaternion.identity, eventhings.AllotherS_GameObject.transform);
            }

            GamepLevel._gamepLevel.nowMaxheroBuff -= 1;

            Destroy(gameObject);
        }

        if(collision.gameObject.tag=="buffwall")
        {
            Vector3 v_diff = (eventhings.playercq.transform.position - transform.position);
            v_diff.z = 0.0f;
            // Turns local up toward playercq; SignedAngle around forward gives the z angle.
            float angle = Vector3.SignedAngle(Vector3.up, v_diff, Vector3.forward);

            Quaternion rotation = Quaternion.Euler(0, 0, angle);
            transform.rotation = rotation;
            if (mySP)
            {
                mySP.rotation = Quaternion.identity;
            }
        }
    }
}
