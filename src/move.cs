/*
 * Moves the player object every frame and keeps myHero on it. For 10 frames after touching an
 * airwall it steers toward the world origin; otherwise it follows the phone's tilt when the
 * gravity toggle is on, or keeps moving forward along the joystick heading. It also runs the
 * invincibility and charge states, whose timers count physics steps in FixedUpdate. Both states
 * share the two effect fields, so each entry point first ends the other state. imCharge goes 0
 * idle, 1 charging, 2 cooldown, and back to 0 after ChargeOFF.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class move : MonoBehaviour
{
    /// <summary>
    /// Set by the toggle button; true selects tilt movement instead of the joystick.
    /// </summary>
    bool zhongli;
    public Button zhonglibutton;

    [HideInInspector]
    public static bool dirAcceleration = true;

    /// <summary>
    /// 面朝方向
    /// </summary>
    float nowAngle;


    public Transform followPos;
    public Transform myHero;

    public GameObject myhitMon;
    public GameObject myAttMon;

    public GameObject wudi_chong_spine;

    private GameObject mywudi_chong_spine01;
    private GameObject mywudi_chong_spine02;

    private void Awake()
    {
        // Publishes the follow point and this object through eventhings statics for other scripts.
        eventhings.playerFollowpos = followPos;
        eventhings.playercq = gameObject;
        // Every second, starting after one second, clears the physics velocity, since movement
        // here goes through the transform; velocity picked up from collisions therefore lasts at
        // most a second.
        InvokeRepeating("cleanRigbady", 1, 1);

        zhonglibutton.onClick.AddListener(switchZhongli);
    }

    void switchZhongli()
    {
        if (zhongli)
            zhongli = false;
        else
            zhongli = true;
    }



    void cleanRigbady()
    {
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    }

    void Update()
    {
        // Wall bounce: the heading is forced toward the world origin and input is ignored. time1
        // drops by one per frame, so starting from 10 this lasts 10 frames.
        if (onwall)
        {
            Vector3 dirV = Vector3.zero - transform.position;
            dirV.z = 0;
            nowAngle = Vector3.SignedAngle(Vector3.up, dirV, Vector3.forward);
            Quaternion rotQua = Quaternion.Euler(0, 0, nowAngle);
            transform.rotation = rotQua;
            transform.Translate(Vector2.up * Time.deltaTime * eventhings.playerMoveSpeed * eventhings.PlayerAllSpeed);
            if (myHero)
            {
                myHero.transform.position = transform.position;
            }
            time1 -= 1f;
            if (time1 <= 0)
            {
                onwall = false;
            }
            return;
        }
        if (zhongli)
        {
            if (dirAcceleration)
            {
                Vector3 dir = Vector3.zero;
                // Negating the tilt and then subtracting it from the position moves the object
                // with the tilt; for example, tilting right (x 0.5) moves it right. Rotation is
                // left unchanged.
                dir.x -= Input.acceleration.x;
                dir.y -= Input.acceleration.y;
                transform.position -= dir * Time.deltaTime * eventhings.speeddirAcceleration;
            }
        }
        else
        {
            Vector2 hv = new Vector2(JoyStick.h, JoyStick.v);
            // A squared length of 0.05 is about 0.22 stick deflection. Below that the last heading
            // is kept, and the object still moves forward at full speed.
            if (hv.sqrMagnitude > 0.05f)
            {
                nowAngle = JoyStick.angle;
            }
            transform.Translate(Vector2.up * Time.deltaTime * eventhings.playerMoveSpeed * eventhings.PlayerAllSpeed);
            // Rotation is applied after the move, so each frame travels along the previous frame's
            // heading.
            transform.rotation = Quaternion.Euler(0, 0, nowAngle);

            if (myHero)
            {
                myHero.transform.position = transform.position;
            }
        }
    }


    /// <summary>
    /// Counts fixed steps. The *50 conversion in NowInvincible and Nowcharge matches Unity's
    /// default 0.02 s fixed timestep, so a 2 s charge is 100 steps before Coolingoffperiod runs.
    /// </summary>
    private void FixedUpdate()
    {
        if (imWUDI && wudiTime > 0)
        {
            wudiTime--;
        }
        else if (imWUDI && wudiTime <= 0)
        {
            wudiTime = 0;
            InvincibleOFF();
        }
        if (imCharge == 1 && chargeTime > 0)
        {
            chargeTime--;
        }
        else if (imCharge == 1 && chargeTime <= 0)
        {
            chargeTime = 0;
            Coolingoffperiod();
        }
    }


    float time1 = 10;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only colliders tagged airwall start the bounce; hitting one again during a bounce
        // restarts it at 10 frames.
        if (collision.gameObject.tag == "airwall")
        {
            onwall = true;
            time1 = 10;
        }
    }
    bool onwall;
    int wudiTime;
    int chargeTime;


    bool imWUDI = false;
    int imCharge = 0;
    /// <summary>
    /// Only the first call spawns effects and turns off the hit collider; calls during
    /// invincibility only restart the timer, e.g. 3 s gives 150 steps. A charge or its cooldown
    /// ends first, as Nowcharge ends invincibility, since both share the effect fields.
    /// </summary>
    public void NowInvincible()
    {
        if (imCharge != 0)
        {
            StopAllCoroutines();
            imCharge = 0;
            myAttMon.GetComponent<CircleCollider2D>().enabled = false;
            eventhings.PlayerAllSpeed = 1;
            Destroy(mywudi_chong_spine01);
            Destroy(mywudi_chong_spine02);
        }
        if (!imWUDI)
        {
            // The hit collider stays off until InvincibleOFF.
            myhitMon.GetComponent<CircleCollider2D>().enabled = false;
            mywudi_chong_spine01 = Instantiate(this.wudi_chong_spine);
            mywudi_chong_spine01.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine01.GetComponent<Animator>().SetBool("unbreakable_shield", true);
            mywudi_chong_spine01.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 25;  //让残影盖在最顶层渲染
            mywudi_chong_spine02 = Instantiate(wudi_chong_spine);
            mywudi_chong_spine02.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine02.GetComponent<Animator>().SetBool("unbreakable_shine", true);
            mywudi_chong_spine01.transform.localScale = new Vector2(0.65f, 0.65f);
            mywudi_chong_spine02.transform.localScale = new Vector2(0.65f, 0.65f);
        }
        // Abs keeps the count non-negative and the cast truncates, so 2.99 s gives 149 steps.
        wudiTime = (int)Mathf.Abs(everSkillS.wudiTime * 50);
        imWUDI = true;
    }
    /// <summary>
    /// Called when the step count runs out and by Nowcharge; re-enables the hit collider and
    /// removes both effects.
    /// </summary>
    public void InvincibleOFF()
    {
        imWUDI = false;
        myhitMon.GetComponent<CircleCollider2D>().enabled = true;
        Destroy(mywudi_chong_spine01);
        Destroy(mywudi_chong_spine02);
    }

    public void Nowcharge()
    {
        if (imWUDI)
        {
            InvincibleOFF();
        }
        // Fresh charge: the attack collider goes on, the hit collider goes off and movement is
        // multiplied by chargeSpeed. The shock effect is parented to the player, while the glow
        // only follows it.
        if (imCharge == 0)
        {
            imCharge = 1;
            myhitMon.GetComponent<CircleCollider2D>().enabled = false;
            myAttMon.GetComponent<CircleCollider2D>().enabled = true;
            eventhings.PlayerAllSpeed = everSkillS.chargeSpeed;
            mywudi_chong_spine01 = Instantiate(wudi_chong_spine, transform);
            mywudi_chong_spine01.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine01.GetComponent<Animator>().SetTrigger("charge_shock");
            mywudi_chong_spine01.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 25;  //让残影盖在最顶层渲染
            mywudi_chong_spine02 = Instantiate(wudi_chong_spine);
            mywudi_chong_spine02.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine02.GetComponent<Animator>().SetBool("charge_glow", true);
            mywudi_chong_spine01.transform.localScale = new Vector2(0.65f, 0.65f);
            mywudi_chong_spine02.transform.localScale = new Vector2(0.65f, 0.65f);
            chargeTime = (int)Mathf.Abs(everSkillS.chargeTime * 50);
        }
        else if (imCharge == 1)
        {
            chargeTime = (int)Mathf.Abs(everSkillS.chargeTime * 50);
            Destroy(mywudi_chong_spine01);
            mywudi_chong_spine01 = Instantiate(wudi_chong_spine, transform);
            mywudi_chong_spine01.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine01.GetComponent<Animator>().SetTrigger("charge_shock");
            mywudi_chong_spine01.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 25;  //让残影盖在最顶层渲染
            mywudi_chong_spine01.transform.localScale = new Vector2(0.65f, 0.65f);
        }
        else if (imCharge == 2)
        {
            // The glow effect from the earlier charge is still alive here, so only the shock
            // effect is recreated. The cooldown's ChargeOFF is stopped, so it cannot end a later
            // cooldown early.
            StopAllCoroutines();
            chargeTime = (int)Mathf.Abs(everSkillS.chargeTime * 50);
            imCharge = 1;
            myhitMon.GetComponent<CircleCollider2D>().enabled = false;
            myAttMon.GetComponent<CircleCollider2D>().enabled = true;
            eventhings.PlayerAllSpeed = everSkillS.chargeSpeed;
            mywudi_chong_spine01 = Instantiate(wudi_chong_spine, transform);
            mywudi_chong_spine01.GetComponent<followTarget_skill06>().target = transform;
            mywudi_chong_spine01.GetComponent<Animator>().SetTrigger("charge_shock");
            mywudi_chong_spine01.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 25;  //让残影盖在最顶层渲染
            mywudi_chong_spine01.transform.localScale = new Vector2(0.65f, 0.65f);
        }
    }

    /// <summary>
    /// Reached when the charge steps run out. The attack collider and shock effect go and speed
    /// returns to normal, but the hit collider stays off and the glow stays until ChargeOFF.
    /// </summary>
    public void Coolingoffperiod()
    {
        imCharge = 2;
        myAttMon.GetComponent<CircleCollider2D>().enabled = false;
        Destroy(mywudi_chong_spine01);
        eventhings.PlayerAllSpeed = 1;
        StartCoroutine(ChargeOFF());
    }

    /// <summary>
    /// Waits chargeTimeEnd seconds of scaled game time before the player becomes hittable again.
    /// </summary>
    public IEnumerator ChargeOFF()
    {
        yield return new WaitForSeconds(everSkillS.chargeTimeEnd);
        // Nowcharge and NowInvincible stop this wait when they end the cooldown, so it ends only its
        // own.
        if (imCharge == 2)
        {
            imCharge = 0;
            myhitMon.GetComponent<CircleCollider2D>().enabled = true;
            eventhings.PlayerAllSpeed = 1;
            Destroy(mywudi_chong_spine01);
            Destroy(mywudi_chong_spine02);
        }
    }
}
