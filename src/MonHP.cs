/*
 * Tracks a monster's hit points, shows them on a child TextMeshPro label, and turns damage into a
 * death sequence. Awake sets the starting HP from the clone name and the endless level. The two
 * Hpless overloads, bullet triggers, the burn and freeze effects and the pull-in coroutine all end
 * in one of the two death methods. The Imdead flag lets each death run once, so the level's
 * monster count and the kill counter change only once per monster. Hit slowdown works by writing
 * MonsterMove.conntSpeed, which that component multiplies into every movement speed.
 */
using System.Collections;
using TMPro;
using UnityEngine;


public class MonHP : MonoBehaviour 
{

    public int id;

    public long myHP = 1;
    public long MaxmyHP = 1;

    /// <summary>
    /// Last bullet that hit this monster. Only one object is remembered, so an earlier bullet
    /// touching again after a different one counts again.
    /// </summary>
    private GameObject HitME;


    private TextMeshProUGUI myHPui;
    public Animator myAnim,myAnim2;
    public GameObject effectsMonsterDead;

    /// <summary>
    /// Cleared by startONheidong so the pull-in sequence starts at most once.
    /// </summary>
    bool notInHeidong = true;
    /// <summary>
    /// Set by either death method; later calls to both return at once.
    /// </summary>
    bool Imdead;

    private void Awake()
    {
        if(GamepLevel._gamepLevel)
        {
            GamepLevel._gamepLevel.allMonster += 1;//怪物多少只，每地图只执行一次，随机怪物特色处理之前
        }
       
        // The clone name picks the base HP; an unmatched name only logs and keeps the serialized
        // myHP and MaxmyHP.
        switch (gameObject.name)
        {
            case "NewMonster01(Clone)":
                MaxmyHP = myHP = everEndless.blueMonHP;
                break;
            case "NewMonster02(Clone)":
                MaxmyHP = myHP = everEndless.greenMonHP;
                break;
            case "NewMonster03(Clone)":
                MaxmyHP = myHP = everEndless.purpleMonHP;
                break;
            default:
                print("怪物名称异常" + gameObject.name);
                break;
        }


        #region 获取生命文字ui并放置
        if (GamepLevel._gamepLevel.gameEndlessLevel > 1)
        {
            // Adds level × addHPEndlesslevel × base HP, rounded, to the base. For example, base
            // 10, level 3 and a factor of 0.5 give 10 + round(15) = 25 for both values. Level 1 or
            // below keeps the base.
            MaxmyHP = myHP = myHP + (long)System.Math.Round(GamepLevel._gamepLevel.gameEndlessLevel * everEndless.addHPEndlesslevel * MaxmyHP);
        }
        myHPui = GetComponentInChildren<TextMeshProUGUI>();
        myHPui.text = myHP.ToString();
        // Refreshes the label once more 0.2 s later through showMeHp.
        Invoke("showMeHp", 0.2f);
        #endregion
    }

    /// <summary>
    /// Direct-hit damage path: sound, Hit trigger, slowdown and label update. HP is reduced only
    /// while it stays above the damage, so with 3 HP a hit of 3 sets it to 0 and starts death.
    /// </summary>
    public void Hpless(int reduceHP)
    {
        this.GetComponent<AudioSource>().Play();
        if (myAnim)
        {
            myAnim.SetTrigger("Hit");
        }
        else
        {
            print("怪物动画出错");
        }
        if (myHP>reduceHP)
        {
            myHP -= reduceHP;
        }
        else
        {
            myHP = 0;
            ImGOtoDead();
        }
        // Also runs on the killing hit; OnHitSlow ignores calls while a slowdown is active.
        StartCoroutine(OnHitSlow());
        myHPui.text = myHP.ToString();
         
    }

    /// <summary>
    /// 接收伤害，受击buff类型
    /// </summary>
    /// <param name="reduceHP"></param>
     public void Hpless(int reduceHP,int bulletID)
    {
        if (myAnim)
        {
            myAnim.SetTrigger("Hit");
        }
        else
        {
            print("怪物动画出错");
        }
        // Unlike the one-argument overload, this plays no sound and starts no slowdown; it
        // subtracts first and clamps at 0, so any hit reaching 0 or below kills.
        myHP -= reduceHP;
        if (myHP <= 0)
        {
            myHP = 0;
            ImGOtoDead();
        }
        myHPui.text = myHP.ToString();
        

    }

    /// <summary>
    /// Full death: lowers the level's living count, reports MaxmyHP to HowMonsNow, adds a kill,
    /// drops trophies by id, then freezes the body.
    /// </summary>
    public void ImGOtoDead()
    {

        // Stops a second call during the destroy delay from counting the kill twice.
        if (Imdead)
        {
            return;
        }
        GamepLevel._gamepLevel.allMonster -= 1;
        GamepLevel._gamepLevel.HowMonsNow(MaxmyHP);
        myHP = 0;
        Imdead = true;
        UIshowCoinKill._uIshow.monsterKills += 1;
        UIshowCoinKill._uIshow.VoidKillText();
        // Kinematic with zero velocity keeps physics from pushing the body while the death effect
        // plays.
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        
        GetComponent<trophies>().DropTrophies(id);//奖牌掉落
        // With both colliders off, no further bullet triggers reach this monster.
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<MonsterMove>().enabled = false;

        // The effect is parented to the shared monster container, not to this object, so
        // destroying the monster leaves it in place.
        Instantiate(effectsMonsterDead, transform.position, Quaternion.identity, eventhings.AllmonsterS_GameObject.transform).GetComponent<MonDeadeffect>().DeadAnim(id);
        
        Destroy(gameObject, eventhings.MonsterDeadTime);

    }

    /// <summary>
    /// Quiet death: same shutdown and effect, and the living count drops, but there is no kill
    /// credit, no HowMonsNow report and no trophies.
    /// </summary>
    public void ImGOtoDead02()
    {
        if (Imdead)
        {
            return;
        }
       
        myHP = 0;
        Imdead = true;
       
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
       
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<MonsterMove>().enabled = false;

        GamepLevel._gamepLevel.allMonster -= 1;

        Instantiate(effectsMonsterDead, transform.position, Quaternion.identity, eventhings.AllmonsterS_GameObject.transform).GetComponent<MonDeadeffect>().DeadAnim(id);

        Destroy(gameObject, eventhings.MonsterDeadTime);

    }

    /// <summary>
    /// True while a hit slowdown runs; hits inside the window do not extend it.
    /// </summary>
    bool OnHitSlowing;
    /// <summary>
    /// 怪物被受击减速
    /// </summary>
    /// <returns></returns>
    IEnumerator OnHitSlow()
    {
        if (!OnHitSlowing)
        {
            OnHitSlowing = true;
            // MonsterMove multiplies conntSpeed into each speed, so a hit monster moves at 40% for
            // OnHitWaitTime seconds.
            GetComponent<MonsterMove>().conntSpeed = 0.4f;

            yield return new WaitForSeconds(eventhings.OnHitWaitTime);
            GetComponent<MonsterMove>().conntSpeed = 1;
            OnHitSlowing = false;
        }
    }


    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Each new playerbullet01 contact deals 1 through the overload that plays the hit sound.
        if(collision.gameObject.tag == "playerbullet01")
        {
            if(HitME == collision.gameObject) //防止重复检测已命中的子弹，如果重复，就不反映
            {
                return;
            }
            HitME = collision.gameObject;         
            Hpless(1); //杀死一定剩余血量

        }
    }

    /// <summary>
    /// Colliders and mover are switched off first, so the monster can't be hit or pulled again
    /// mid-sequence.
    /// </summary>
    public void startONheidong(Vector2 posHeidong)
    {
        if (notInHeidong)
        {
            notInHeidong = false;
            //这里防止被再次吸引
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponent<CircleCollider2D>().enabled = false;
            gameObject.GetComponent<MonsterMove>().enabled = false;
            StartCoroutine(Suoxiao(posHeidong));
        }
    }
    /// <summary>
    /// Seven steps 0.05 s apart each remove a tenth of the starting scale and move up to 0.25 units
    /// toward the point. After about 0.35 s the monster is at 30% scale, at most 1.75 units closer,
    /// and dies through the full death path with trophies.
    /// </summary>
    IEnumerator Suoxiao(Vector2 posHeidongIE)
    {
        Vector3 vector3Scale = transform.localScale;
        float fante = 0.25f;
        float timefante = 0.05f;
        transform.localScale -= (vector3Scale/10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        transform.localScale -= (vector3Scale / 10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        transform.localScale -= (vector3Scale / 10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        transform.localScale -= (vector3Scale / 10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        transform.localScale -= (vector3Scale / 10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        transform.localScale -= (vector3Scale / 10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        transform.localScale -= (vector3Scale / 10);
        transform.position = Vector2.MoveTowards(transform.position, posHeidongIE, fante);
        yield return new WaitForSeconds(timefante);
        ImGOtoDead();
    }
    
    /// <summary>
    /// Invoked once from Awake.
    /// </summary>
    void showMeHp()
    {
        myHPui.text = myHP.ToString();
    }
}
