/*
 * Makes each hero follow in a chain. On Start the hero appends itself to eventhings.heroTranS and
 * targets the previous entry, or playerFollowpos if it is first. Update picks a speed from the
 * distance to that target, moves toward it and can turn to face it. FixedUpdate counts down the
 * invincibility and charge timers. Both states reuse one effect prefab and the same two effect
 * fields, so starting either one ends the other.
 */
using UnityEngine;

public class followPlayer : MonoBehaviour
{
    /// <summary>
    /// Reads heroSpeed once when the object is created; every Update that is not stopped overwrites
    /// it.
    /// </summary>
    float myspeed = eventhings.heroSpeed;
    float thisDistance;
    public Transform tofollowtarget;
    public bool canRotatToFollower;

    public bool stopmove;
    public GameObject myhitMon;

    public GameObject wudi_chong_spine;
    private GameObject mywudi_chong_spine01, mywudi_chong_spine02;
    private int wudiTime=0,chargeTime;
    private bool imWUDI, imCharge;
    private void Start()
    {
        // Order in heroTranS defines the chain, so GotoFollow must run after the add.
        eventhings.heroTranS.Add(transform);
        GotoFollow();
        InvokeRepeating(nameof(closeRigbaby), 1, 1);
    }

    /// <summary>
    /// The target is cached, so after heroTranS changes the hero keeps its old target until this
    /// runs again.
    /// </summary>
    public void GotoFollow()
    {

        if (eventhings.heroTranS[0] == transform)
        {
            tofollowtarget = eventhings.playerFollowpos;
            thisDistance = eventhings.toPlayerDistance;
        }
        else
        {
            // If transform is missing from the list, IndexOf returns -1 and the index -2 throws.
            tofollowtarget = eventhings.heroTranS[eventhings.heroTranS.IndexOf(transform) - 1];
            thisDistance = eventhings.toHeroDistance;
        }
    }

    private void closeRigbaby()
    {
        // Runs every second from 1 s on, so velocity from collisions lasts at most about a second.
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }
    private void Update()
    {
        if (stopmove)
        {
            return;
        }
        // Closer than thisDistance the hero slows, beyond 1.1 times it speeds up, and in between
        // it runs at base speed. For example, thisDistance 2 leaves a band from 2 to 2.2.
        if (Vector2.Distance(transform.position, tofollowtarget.position) < thisDistance)
        {
            启动匀速降低速度方法();
        }
        else if (Vector2.Distance(transform.position, tofollowtarget.position) > thisDistance * 1.1f)
        {
            启动匀速加速速度方法();
        }
        else
        {
            myspeed = eventhings.heroSpeed;
        }


        // MoveTowards never overshoots the target; the step scales with PlayerAllSpeed and the
        // frame time.
        transform.position = Vector2.MoveTowards(transform.position, tofollowtarget.position, Time.deltaTime * myspeed * eventhings.PlayerAllSpeed);

        rotationToFollower();
    }

    private void FixedUpdate()
    {
        //无敌
        if (imWUDI &wudiTime>0)
        {
            // Counts fixed steps; at the default 0.02 s step, the *50 below turns seconds into
            // ticks, so 3 s gives 150.
            wudiTime--;
        }
        else if (imWUDI & wudiTime <=0)
        {
            // The state ends on the fixed step after the counter reaches zero.
            wudiTime = 0;
            InvincibleOFF();
        }

        //充能
        if (imCharge& chargeTime > 0)
        {
            chargeTime--;
        }
        else if(imCharge & chargeTime <= 0)
        {
            chargeTime = 0;
            ChargeOFF();
        }

    }



    private void rotationToFollower()
    {
        if (canRotatToFollower)
        {
            Vector3 v_diff = tofollowtarget.position - transform.position;
            v_diff.z = 0.0f;
            float angle = Vector3.SignedAngle(Vector3.up, v_diff, Vector3.forward);

            Quaternion rotation = Quaternion.Euler(0, 0, angle);
            // Slerp by a fixed fraction each frame eases the turn: Attackrotation 13 snaps at
            // once, while 6.5 closes half the gap per frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, eventhings.Attackrotation / 13);
        }
    }

    private void 启动匀速加速速度方法()
    {
        // Checks run in rising order with no early return, so the last threshold passed wins. A
        // distance of 1.25 times thisDistance gives 1.2 times base speed, and speed never exceeds
        // 1.4 times.
        float f = Vector2.Distance(transform.position, tofollowtarget.position);
        if (f > thisDistance * 1.1f)
        {
            myspeed = eventhings.heroSpeed * 1.1f;
        }
        if (f > thisDistance * 1.2f)
        {
            myspeed = eventhings.heroSpeed * 1.2f;
        }
        if (f > thisDistance * 1.3f)
        {
            myspeed = eventhings.heroSpeed * 1.3f;
        }
        if (f > thisDistance * 1.4f)
        {
            myspeed = eventhings.heroSpeed * 1.4f;
        }
    }

    private void 启动匀速降低速度方法()
    {
        // Checks go from the largest threshold down and return on the first match. A distance of
        // 0.4 times thisDistance passes the /3 test and gives a third of base speed; at or below a
        // twelfth, speed drops to a twentieth.
        float f = Vector2.Distance(transform.position, tofollowtarget.position);

        if (f > thisDistance / 2)
        {
            myspeed = eventhings.heroSpeed / 2;
            return;
        }
        if (f > thisDistance / 3)
        {
            myspeed = eventhings.heroSpeed / 3;
            return;
        }
        if (f > thisDistance / 4)
        {
            myspeed = eventhings.heroSpeed / 4;
            return;
        }
        if (f > thisDistance / 5)
        {
            myspeed = eventhings.heroSpeed / 4;
            return;
        }
        if (f > thisDistance / 6)
        {
            myspeed = eventhings.heroSpeed / 5;
            return;
        }
        if (f > thisDistance / 7)
        {
            myspeed = eventhings.heroSpeed / 6;
            return;
        }
        if (f > thisDistance / 8)
        {
            myspeed = eventhings.heroSpeed / 7;
            return;
        }
        if (f > thisDistance / 9)
        {
            myspeed = eventhings.heroSpeed / 8;
            return;
        }
        if (f > thisDistance / 10)
        {
            myspeed = eventhings.heroSpeed / 9;
            return;
        }
        if (f > thisDistance / 11)
        {
            myspeed = eventhings.heroSpeed / 10;
            return;
        }
        if (f > thisDistance / 12)
        {
            myspeed = eventhings.heroSpeed / 10;
            return;
        }
        myspeed = eventhings.heroSpeed / 20;
    }

    #region unbreakable_shine无敌盾

    /// <summary>
    /// Effects spawn only on the first call; repeat calls just restart the timer. myhitMon's
    /// collider is off while active. A charge ends first, as Nowcharge ends invincibility, since
    /// both share the effect fields.
    /// </summary>
    public void NowInvincible()
    {
        if (imCharge)
        {
            ChargeOFF();
        }
        if (!imWUDI)
        {
            myhitMon.GetComponent<CircleCollider2D>().enabled = false;
            mywudi_chong_spine01 = Instantiate(wudi_chong_spine);
            mywudi_chong_spine01.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine01.GetComponent<Animator>().SetBool("unbreakable_shield", true);
            // Only the shield copy gets sorting order 25; the shine copy keeps the prefab's order.
            mywudi_chong_spine01.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 25;
            mywudi_chong_spine02 = Instantiate(wudi_chong_spine);
            mywudi_chong_spine02.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine02.GetComponent<Animator>().SetBool("unbreakable_shine", true);
        }

        // Converts seconds to ticks, so a wudiTime of 3 gives 150; Abs keeps the count from being
        // negative.
        wudiTime =(int)Mathf.Abs(everSkillS.wudiTime * 50);
        imWUDI = true;

    }
    public void InvincibleOFF()
    {
        imWUDI = false;
        myhitMon.GetComponent<CircleCollider2D>().enabled = true;
        Destroy(mywudi_chong_spine01);
        Destroy(mywudi_chong_spine02);
    }
    #endregion

    #region charge 充能
    public void Nowcharge()
    {
        if (imWUDI)
        {
            InvincibleOFF();
        }
        if (!imCharge)
        {
            myhitMon.GetComponent<CircleCollider2D>().enabled = false;
            // Unlike the shield, the streak is also parented to the hero.
            mywudi_chong_spine01 = Instantiate(wudi_chong_spine, transform);
            mywudi_chong_spine01.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine01.GetComponent<Animator>().SetBool("charge_streak", true);
            mywudi_chong_spine02 = Instantiate(wudi_chong_spine);
            mywudi_chong_spine02.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine02.GetComponent<Animator>().SetBool("charge_glow", true);
        }

        // Counts the charge and its end phase together, so 2 s plus 0.5 s gives 125 ticks.
        chargeTime =(int)Mathf.Abs((everSkillS.chargeTime+ everSkillS.chargeTimeEnd) * 50);
        imCharge = true;

    }
    public void ChargeOFF()
    {
        imCharge = false;
        myhitMon.GetComponent<CircleCollider2D>().enabled = true;
        Destroy(mywudi_chong_spine01);
        Destroy(mywudi_chong_spine02);
    }
    #endregion
}
