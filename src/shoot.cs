/*
 * Aims and fires a hero's weapon through a per-frame state machine in attProcess. State 1 widens
 * the trigger circle until a Monster enters, 2 turns toward it, 3 starts the weapon coroutine
 * chosen by gunID, and 4, set when that coroutine's interval ends, checks whether the target is
 * still present and in range. canshoot keeps one weapon coroutine running at a time. Weapons 3 and
 * 4 also keep one persistent beam object per shooter aimed at the target. The player's hero
 * additionally fires a three-bullet skill spread while skillcanshoot is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class shoot : MonoBehaviour
{
    /// <summary>
    /// 是玩家吗
    /// </summary>
    public bool ImPlayer;
    /// <summary>
    /// 武器id
    /// </summary>
    public int gunID;
    /// <summary>
    /// 子弹
    /// </summary>
    public GameObject bullet01;
    /// <summary>
    /// 冰攻击
    /// </summary>
    public GameObject bulletIce02;
    /// <summary>
    /// 闪电链
    /// </summary>
    public GameObject bulletLight03;
    /// <summary>
    /// 技能子弹1
    /// </summary>
    public GameObject bulletSkill01;
    /// <summary>
    /// 技能子弹5
    /// </summary>
    public GameObject TornadobulletSkill5;

    public Transform myGun;

    public Transform pos1;
    public Transform pos2;
    public Transform pos3;
    public Transform pos4;
    public Transform pos5;
    public Transform pos6;
    /// <summary>
    /// Shared by all shooters, but only the object named HeroForPlayer(Clone) acts on it.
    /// </summary>
    public static bool skillcanshoot;
    /// <summary>
    /// 这个是用来检测范围里的敌人
    /// </summary>
    CircleCollider2D myCircleCollider2D;
    /// <summary>
    /// Set by the first Monster to enter the trigger and kept until it is destroyed or state 4
    /// finds it beyond MaxSeekEnemy.
    /// </summary>
    public Transform traget;
    Transform traget2;

    public GameObject LightbulletPrefab;//闪电链充能动画
    GameObject myLightbullet;
    public GameObject firebulletPrefab;//灼烧充能动画
    public GameObject firebulletHitColliider;
    GameObject myfirebullet;

    public GameObject poisonbulletPrefab;//毒
    public GameObject prefabAoe_effects;//毒霧


    void Start()
    {
        myCircleCollider2D = GetComponent<CircleCollider2D>();
        myCircleCollider2D.radius = eventhings.MinSeekEnemy;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // A target is never swapped while one exists, even if a closer Monster enters.
        if (collision.tag == "Monster" && traget == null)
        {
            traget = collision.transform;
        }
    }

    void Update()
    {
        if (skillcanshoot && skillshootwait && gameObject.name == "HeroForPlayer(Clone)")
        {
            StartCoroutine(SkillshootVoid());
        }

        switch (attProcess)
        {
            // The radius grows by SeekEnemyTime each frame; going from 2 to 5 in steps of 0.1
            // takes 30 frames and may end up to one step past the maximum.
            case 1://这是没有目标的时候，放大自己寻找范围
                // Reset to the minimum radius once a target is found, so the next search starts
                // small again.
                if (traget != null)
                {
                    attProcess = 2;
                    myCircleCollider2D.radius = eventhings.MinSeekEnemy;
                }
                else if (myCircleCollider2D.radius < eventhings.MaxSeekEnemy)
                    myCircleCollider2D.radius += eventhings.SeekEnemyTime;
                break;

            case 2://有目标了，朝向需要达到一定值才能攻击
                if (traget == null)
                    attProcess = 1;
                else
                {
                    Vector3 dirV = traget.position - transform.position;
                    dirV.z = 0;
                    float rot = Vector3.SignedAngle(Vector3.up, dirV, Vector3.forward);
                    Quaternion rotQua = Quaternion.Euler(0, 0, rot);

                    float myRotf;

                    // SignedAngle gives -180..180 while eulerAngles gives 0..360, so this maps,
                    // for example, 350 to -10 before comparing.
                    if (transform.rotation.eulerAngles.z < 180)
                        myRotf = transform.rotation.eulerAngles.z;
                    else
                        myRotf = transform.rotation.eulerAngles.z - 360;

                    // A fixed fraction per frame, so 0.2 closes 20% of the remaining angle each
                    // frame. The check below uses the angle from before this step.
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotQua, eventhings.Attackrotation);
                    if (Mathf.Abs(rot - myRotf) < everSkillS.Attackangle)
                    {
                        // Snapping to the exact direction once within Attackangle ends the slerp's
                        // slow approach.
                        transform.rotation = rotQua;
                        attProcess = 3;
                    }
                }
                break;

            case 3://朝向达到角度，有目标，射击
                // Runs every frame in state 3. canshoot stops a second coroutine from starting,
                // and the state stays 3 until the running coroutine's wait ends and sets 4.
                switch (gunID)
                {
                    case 0:
                        print("武器异常了" + gameObject.name);
                        break;

                    case 1:
                        if (canshoot)
                            StartCoroutine(shootVoid());
                        break;

                    case 2:
                        if (canshoot)
                            StartCoroutine(shoot02IceVoid());
                        break;

                    case 3:
                        if (canshoot)
                            StartCoroutine(shoot03LinghtVoid());
                        // The beam is refreshed every frame of state 3, not just when a shot
                        // starts.
                        LightAtteffects();
                        break;

                    case 4:
                        if (canshoot)
                            StartCoroutine(shoot04FrieVoid());
                        fireAtteffects();
                        break;
                    case 5:
                        if (canshoot)
                            StartCoroutine(shoot05PoisonVoid());
                        break;
                }

                // Keeps facing the target and retriggers the attack animation on each frame spent
                // in state 3.
                rotationOnAttAnim();

                GetComponent<Hero_controller>().myAnimator.SetTrigger("Att");

                break;

            case 4://攻击完朝着目标，什么时候没有目标返回1，什么时候目标距离自己超过区域返回1

                if (traget == null)
                    attProcess = 1;
                else if (Vector2.Distance(transform.position, traget.position) > eventhings.MaxSeekEnemy)
                {
                    attProcess = 1;
                    traget = null;
                }
                else
                    attProcess = 2;

                // Clearing the beams' targets makes them shrink to zero scale.
                if (traget == null)
                {
                    switch (gunID)
                    {
                        case 3:
                            LightAtteffects();
                            break;
                        case 4:
                            fireAtteffects();
                            break;

                    }
                }
                break;
        }

        // Without a target, the player's hero turns toward the joystick at a tenth of the aiming
        // rate, and other heroes with followPlayer get canRotatToFollower set. The flag is cleared
        // again while a target exists.
        if (traget == null)
        {
            if (gameObject.name == "HeroForPlayer(Clone)")
            {
                Vector2 hv2 = new Vector2(JoyStick.h, JoyStick.v);
                if (hv2.sqrMagnitude > 0.02f)
                {
                    Quaternion q = Quaternion.Euler(0, 0, JoyStick.angle);
                    transform.rotation = Quaternion.Slerp(transform.rotation, q, eventhings.Attackrotation / 10f);
                }
            }
            else if (GetComponent<followPlayer>())
            {
                GetComponent<followPlayer>().canRotatToFollower = true;
            }
        }
        else
        {
            if (GetComponent<followPlayer>())
            {
                GetComponent<followPlayer>().canRotatToFollower = false;
            }
        }
    }

    bool canshoot = true;
    bool skillshootwait = true;
    int attProcess = 1;
    IEnumerator shootVoid()
    {
        canshoot = false;
        PlayMp3BulletS();

        Instantiate(bullet01, pos1.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        // The wait sets the fire interval. AttackSpeedButton lowers playershootSpeed to shorten
        // it, and the added 0.01 s keeps the wait above zero when the speed is 0.
        yield return new WaitForSeconds(everSkillS.playershootSpeed + 0.01f);

        attProcess = 4;
        canshoot = true;
    }

    IEnumerator SkillshootVoid()
    {
        // The spread adds 90, 110 and 70 degrees about world z to the gun's rotation, from pos1,
        // pos3 and pos5; a gun at 0 gives bullets at 90, 110 and 70.
        Quaternion changRot1 = Quaternion.identity;
        Quaternion changRot2 = Quaternion.identity;
        Quaternion changRot3 = Quaternion.identity;
        changRot1.eulerAngles = new Vector3(0, 0, 90);
        changRot2.eulerAngles = new Vector3(0, 0, 110);
        changRot3.eulerAngles = new Vector3(0, 0, 70);

        // Runs beside the normal fire without touching canshoot. skillshootwait limits volleys to
        // one per half shot interval, so a 0.5 s interval gives 0.255 s.
        skillshootwait = false;

        GameObject a = Instantiate(bulletSkill01, pos1.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        a.GetComponent<skillfireAndICE>().ID = 1;
        a.transform.Rotate(changRot1.eulerAngles, Space.World);

        GameObject b = Instantiate(bulletSkill01, pos3.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        b.GetComponent<skillfireAndICE>().ID = 1;
        b.transform.Rotate(changRot2.eulerAngles, Space.World);

        GameObject c = Instantiate(bulletSkill01, pos5.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        c.GetComponent<skillfireAndICE>().ID = 1;
        c.transform.Rotate(changRot3.eulerAngles, Space.World);

        yield return new WaitForSeconds((everSkillS.playershootSpeed + 0.01f) / 2f);

        skillshootwait = true;
    }

    IEnumerator shoot02IceVoid()
    {
        PlayMp3BulletS();
        canshoot = false;

        Instantiate(bulletIce02, pos1.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        // The ice and later weapons each read their own interval from everSkillS, so the
        // attack-speed button changes only weapon 1.
        yield return new WaitForSeconds(everSkillS.playershoot02ICESpeed + 0.01f);

        attProcess = 4;
        canshoot = true;
    }

    IEnumerator shoot03LinghtVoid()
    {
        PlayMp3BulletS();
        canshoot = false;
        if (traget)
        {
            // Random.Range with ints excludes the maximum, so this deals 3 or 4 before the
            // lightning cloud is attached to the target.
            traget.GetComponent<MonHP>().Hpless(Random.Range(3, 5));
            GameObject myaoe = Instantiate(prefabAoe_effects, traget.position, Quaternion.identity);
            myaoe.GetComponent<aoe_bullet>().aoeID = 3;
            myaoe.GetComponent<aoe_bullet>().targetMon = traget.transform;
        }


        yield return new WaitForSeconds(everSkillS.playershoot03LightSpeed + 0.01f);

        attProcess = 4;
        canshoot = true;
    }

    IEnumerator shoot04FrieVoid()
    {
        PlayMp3BulletS();
        canshoot = false;
        if (traget)
        {
            // Deals 1 or 2 damage and drops the fire hit area on the target.
            traget.GetComponent<MonHP>().Hpless(Random.Range(1, 3));
            GameObject bulletOBJ = Instantiate(firebulletHitColliider, traget.position, Quaternion.identity);
            bulletOBJ.transform.position = traget.transform.position;
        }


        yield return new WaitForSeconds(everSkillS.playershoot04FrieSpeed + 0.01f);

        attProcess = 4;
        canshoot = true;
    }

    IEnumerator shoot05PoisonVoid()
    {
        PlayMp3BulletS();
        canshoot = false;

        Instantiate(poisonbulletPrefab, pos1.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        yield return new WaitForSeconds(everSkillS.playershoot05poisonSpeed + 0.01f);

        attProcess = 4;
        canshoot = true;
    }

    /// <summary>
    /// Fires one tornado from pos1 along the gun's facing, scaled by Skillbullet05Size.
    /// </summary>
    internal void ShootTornado()
    {
        GameObject obj = Instantiate(TornadobulletSkill5, pos1.position, myGun.transform.rotation, eventhings.allbulletS_GameObject.transform);
        obj.transform.localScale *= everSkillS.Skillbullet05Size;
    }

    void LightAtteffects()
    {
        // Created once per shooter and reused. It lives under the shared bullet container, which
        // is why OnDestroy removes it.
        if (myLightbullet == null)
        {
            myLightbullet = Instantiate(LightbulletPrefab, eventhings.allbulletS_GameObject.transform);
            myLightbullet.GetComponent<bulletLight03>().Myshooter = transform;
        }
        if (traget != null)
        {
            myLightbullet.GetComponent<bulletLight03>().target = traget;
        }
        else
        {
            myLightbullet.GetComponent<bulletLight03>().target = null;
        }
    }
    void fireAtteffects()
    {
        if (myfirebullet == null)
        {
            myfirebullet = Instantiate(firebulletPrefab, eventhings.allbulletS_GameObject.transform);
            myfirebullet.GetComponent<bulletfire04>().Myshooter = transform;
        }
        if (traget != null)
        {
            myfirebullet.GetComponent<bulletfire04>().target = traget;
        }
        else
        {
            myfirebullet.GetComponent<bulletfire04>().target = null;
        }
    }

    void rotationOnAttAnim()
    {
        if (traget)
        {
            Vector3 dirV = traget.position - transform.position;
            dirV.z = 0;
            float rot = Vector3.SignedAngle(Vector3.up, dirV, Vector3.forward);
            Quaternion rotQua = Quaternion.Euler(0, 0, rot);
            transform.rotation = rotQua;
        }
    }
    void PlayMp3BulletS()
    {
        // The clip is chosen by gunID from the shared audio controller.
        GetComponent<AudioSource>().clip = Audio_Controller._myAUD.BulletMP3(gunID);
        GetComponent<AudioSource>().Play();
    }
    private void OnDestroy()
    {
        // The beams are not children of this object, so without this they would outlive it.
        if (myLightbullet)
            Destroy(myLightbullet);
        if (myfirebullet)
            Destroy(myfirebullet);
    }
}
