/*
 * Runs monster and pickup spawning for normal levels and endless mode, and decides when a level is
 * cleared. Each level loads a total monster HP budget from txt_controller. Spawners place monsters
 * at the SpriteRenderer points under this object, and reports sent to HowMonsNow fill the bar and
 * drain the budget. In endless mode, bar thresholds trigger extra bursts and an empty budget
 * starts the next level; in normal mode FixedUpdate runs a timed hero pickup schedule.
 * Self-restarting coroutines keep each spawner looping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Linq;
using TMPro;
using UnityEngine.UI;

public class GamepLevel : MonoBehaviour
{
    public static GamepLevel _gamepLevel;

    public GameObject makeheroAndbuffPosS;
    public GameObject heroBuffprefab;
    public GameObject buffprefab;

    public int gamelevel = 1;
    public int gameEndlessLevel = 1;
    public bool isEndlessLevel = false;
    public int allMonster = 0;//记录所出的怪物数量
    public int allbuffS=0;//记录场上buff数量

    public int nowMaxheroBuff=0;//记录英雄Buff的数量

    private SpriteRenderer[] posS;//配置出怪的点

    public GameObject[] denS;//伙伴们

    public GameObject Mon01;//小怪1
    public GameObject Mon02;//小怪2
    public GameObject Mon03;//小怪3
    public GameObject Mon04;
    public GameObject levelUPperfab;
    public long myEXP = 0L;

    public GameObject expbang;
    internal static bool makeMonsterS = false;//是否开始刷怪
    internal long thislevelMonsterMaxHP;//本次关卡怪物总生命值
    internal long thislevelMonsterNowHP;//记录本次关卡剩余怪物总生命值
    /// <summary>
    /// Size of the current wave and the count placed so far; both wave spawners share them and
    /// reset the count to 0 when a wave ends.
    /// </summary>
    private int thisboMonster;
    private int thisboNowMonster;

    public GameObject guoguan;//成功通关关卡页面
    public Button guoguan1;//通关页面按钮
    public Button guoguan2;//通关页面按钮

    private float time1 = 0f;
    public bool makeherobuff = false;
    /// <summary>
    /// Working copy of eventhings.herobuffS, sized from it when this component is created: per row,
    /// column 0 is a time1 trigger, column 1 a percent chance and columns 2–3 an inclusive pickup
    /// count range.
    /// </summary>
    private int[,] thisherobuffS = new int[eventhings.herobuffS.GetLength(0), eventhings.herobuffS.GetLength(1)];

    public txt_controller mytxt_controller;

    //一波怪？
    private int buguai = 0;
    /// <summary>
    /// Endless burst state: buguai is the phase (0 idle, 1–5 after each bar threshold), buguaiMax
    /// the size of the current burst and buguaiNow how many of it are placed.
    /// </summary>
    private int buguaiNow = 0;
    private int buguaiMax = 0;

    /// <summary>
    /// Endless level at which type 3 first appeared in a level's list, 0 until then; MakeAmonster
    /// shifts the spawn odds by the number of levels since.
    /// </summary>
    private int kaishibaifenbi = 0;

    public void Start()
    {
        // The first instance becomes the singleton; a duplicate destroys only its component, not
        // its GameObject.
        if (_gamepLevel == null)
        {
            _gamepLevel = this;
        }
        else
        {
            Destroy(this);
        }

        // Spawn points are the SpriteRenderers on this object and its active children, scanned in
        // hierarchy order by every spawner.
        posS = GetComponentsInChildren<SpriteRenderer>();//出怪位置

        guoguan.SetActive(false);
        guoguan1.onClick.AddListener(guoguanbutton);
        guoguan2.onClick.AddListener(guoguanbutton);
    }

    public void LevelmakeMonster()
    {
        isEndlessLevel = false;
        mytxt_controller = GetComponent<txt_controller>();
        // The level row's difficulty becomes both the full and the remaining HP budget; a level
        // missing from the table returns null and this line throws.
        thislevelMonsterNowHP = thislevelMonsterMaxHP = mytxt_controller.Getlevel_difficulty(gamelevel).difficulty;
        thisboMonster = Random.Range(eventhings.meiboMinCount, eventhings.meiboMaxCount);

        StartCoroutine(toSHUAmonster());
        time1 = 0f;

        // Copying the template restores every row's trigger time, which runtoMakehero1 overwrites
        // once a row fires; time1 was just reset, so trigger times count from this level's start.
        for (int i = 0; i <= eventhings.herobuffS.GetUpperBound(0); i++)
        {
            for (int ii = 0; ii <= eventhings.herobuffS.GetUpperBound(1); ii++)
            {
                thisherobuffS[i, ii] = eventhings.herobuffS[i, ii];
            }
        }

        makeherobuff = true;

        nowMaxheroBuff = 0;

        // Every object holding a SpriteRenderer under AllotherS_GameObject, where pickups are
        // spawned, is destroyed.
        foreach (var item in eventhings.AllotherS_GameObject.GetComponentsInChildren<SpriteRenderer>())
        {
            Destroy(item.gameObject);
        }
    }

    public void LevelmakeEndless()
    {
        isEndlessLevel = true;

        mytxt_controller = GetComponent<txt_controller>();
        thislevelMonsterNowHP = thislevelMonsterMaxHP = mytxt_controller.GetEndless_difficulty(gameEndlessLevel).difficulty;

        expbang.GetComponentInChildren<Text>().text = gameEndlessLevel.ToString();
        myEXP = 0L;
        expbang.GetComponent<Image>().fillAmount = 0f;

        // Four of these chains restart themselves with no stop condition and chushibuffshuaxin
        // starts a fifth, so a second call would run two of each; buguaiStart runs once per call.
        StartCoroutine(toSHUAmonsterEndless());
        StartCoroutine(ToMakeMonsNeat());
        StartCoroutine(buguaiStart());

        StartCoroutine(RuntoMakeheroEndless());
        StartCoroutine(RuntoMakebuffEndless());
        StartCoroutine(chushibuffshuaxin());
    }

    private IEnumerator chushibuffshuaxin()
    {
        // One buff arrives 2–4 seconds in, placed only if none is on the field (max 1); 7 seconds
        // later the secondary buff loop begins.
        yield return new WaitForSeconds(Random.Range(2f, 4f));
        GotoMakebuffbuff(1);
        yield return new WaitForSeconds(7f);
        StartCoroutine(RuntoMakebuffEndless02());
    }


    //生成并刷新怪物
    public IEnumerator toSHUAmonster()
    {
        thisboMonster = Random.Range(eventhings.meiboMinCount, eventhings.meiboMaxCount);

        ShuaMonsterForeach();
        ToMakeMonsNeat();

        yield return new WaitForSeconds(eventhings.makeMoninterval);

        // The next wave starts as a new coroutine and this one ends, so only one chain runs; it
        // stops once the budget is spent or allMonster reaches theMaxMonsters.
        if (thislevelMonsterNowHP > 0L & allMonster < eventhings.theMaxMonsters)
        {
            StartCoroutine(toSHUAmonster());
        }
    }

    public IEnumerator toSHUAmonsterEndless()
    {
        thisboMonster = Random.Range(everEndless.meiboMinCount, everEndless.meiboMaxCount);
        // Integer division adds passEndlesslevelupMon monsters per full passEndlesslevelup levels:
        // with 5 and 2, level 12 adds 12 / 5 * 2 = 4.
        thisboMonster += gameEndlessLevel / everEndless.passEndlesslevelup * everEndless.passEndlesslevelupMon;

        ShuaMonsterEndlessForeach();

        yield return new WaitForSeconds(everEndless.makeMonintervalEndless);
        StartCoroutine(toSHUAmonsterEndless());
    }

    public IEnumerator ToMakeMonsNeat()
    {
        // From endless level 4 on, each check spawns a nest with makeNestMoninterval percent
        // chance (Random.Range(0, 100) gives 0–99), if the endless cap allows.
        if (gameEndlessLevel > 3 & Random.Range(0, 100)< everEndless.makeNestMoninterval & allMonster < everEndless.theMaxMonsters)
        {
            NeatBrushMonsterS._NeatBrushMonsterS.NeatBrushMons(ref thislevelMonsterNowHP, thislevelMonsterMaxHP);
        }
        yield return new WaitForSeconds(everEndless.makeMonEndlessXunluo);
        StartCoroutine(ToMakeMonsNeat());
    }

    void ShuaMonsterForeach()
    {
        foreach (var item in posS)
        {
            if (thisboNowMonster >= thisboMonster)
            {
                break;
            }
            // Each point gets a 1 in randomMonRange chance per pass, and only while the cap has
            // room and budget remains.
            if (allMonster < eventhings.theMaxMonsters & thislevelMonsterNowHP > 0L & Random.Range(0, eventhings.randomMonRange) == 0)
            {
                GameObject monster;
                // HP is the level total divided by a random factor between maxMonsterHP and
                // minMonsterHP, rounded; a total of 1000 and a factor of 8 give 125.
                long myMaxhp = (long)Mathf.Round(thislevelMonsterMaxHP / Random.Range(eventhings.maxMonsterHP, eventhings.minMonsterHP));
                if (myMaxhp <= 0L)
                {
                    break;
                }
                // One in GetBigMonster draws Mon02 with id 2; otherwise Mon01 with id 1.
                if (Random.Range(0, eventhings.GetBigMonster) == 0)
                {
                    monster = Instantiate(Mon02, item.gameObject.transform.position, Quaternion.identity, eventhings.AllmonsterS_GameObject.transform);
                    monster.GetComponent<MonHP>().id = 2;
                    thisboNowMonster++;
                }
                else
                {
                    monster = Instantiate(Mon01, item.gameObject.transform.position, Quaternion.identity, eventhings.AllmonsterS_GameObject.transform);
                    monster.GetComponent<MonHP>().id = 1;
                    thisboNowMonster++;
                }

                // Once the remaining budget is no more than total / maxMonsterHP, this monster
                // takes the whole remainder as myHP and the budget drops to 0: with 1000 and 10
                // the threshold is 100, so 80 left all goes here.
                if (thislevelMonsterMaxHP / eventhings.maxMonsterHP >= thislevelMonsterNowHP)
                {
                    monster.GetComponent<MonHP>().myHP = thislevelMonsterNowHP;
                    thislevelMonsterNowHP = 0L;
                    break;
                }
                // Otherwise its HP is deducted from the budget and set as both current and max HP.
                if (thislevelMonsterMaxHP >= myMaxhp)
                {
                    thislevelMonsterNowHP -= myMaxhp;
                    monster.GetComponent<MonHP>().myHP = monster.GetComponent<MonHP>().MaxmyHP = myMaxhp;
                }
            }
        }
        // Further full passes run until the wave is filled, the cap is reached or the budget is
        // spent; only then is the wave count reset.
        if (thisboNowMonster < thisboMonster & allMonster < eventhings.theMaxMonsters & thislevelMonsterNowHP > 0L)
        {
            ShuaMonsterForeach();
        }
        else
        {
            thisboNowMonster = 0;
            return;
        }
    }

    void ShuaMonsterEndlessForeach()//用于随机出怪
    {
        foreach (var item in posS)
        {
            if (thisboNowMonster >= thisboMonster)
            {
                break;
            }
            // There is no HP budget here; MakeAmonster chooses the kind and spawns it after a
            // delay, but the wave count rises at once.
            if(Random.Range(0, eventhings.randomMonRange) == 0)
            {
                MakeAmonster(item);
                thisboNowMonster++;
            }
        }
        if (thisboNowMonster < thisboMonster & allMonster < everEndless.theMaxMonsters)
        {
            ShuaMonsterEndlessForeach();
        }
        else
        {
            thisboNowMonster = 0;
            return;
        }
    }

    private IEnumerator buguaiStart()//每关开始刷怪
    {
        yield return new WaitForSeconds(1.5f);
        buguai = 1;
        ShuaMonsterEndlessForeach1060();
    }
    //用十几个个敌人让你感受到里面有什么
    void ShuaMonsterEndlessForeach1060()//用于随机出怪
    {
        // Phase 2 is entered at 10% fill and uses meiboMinCount10/meiboMaxCount10, phase 3 at 40%,
        // phase 4 at 60% and phase 5 at 90%; any other phase keeps the previous buguaiMax.
        switch (buguai)
        {
            case 1:
                buguaiMax = Random.Range(everEndless.meiboMinCount0, everEndless.meiboMaxCount0);
                break;
            case 2:
                buguaiMax = Random.Range(everEndless.meiboMinCount10, everEndless.meiboMaxCount10);
                break;
            case 3:
                buguaiMax = Random.Range(everEndless.meiboMinCount40, everEndless.meiboMaxCount40);
                break;
            case 4:
                buguaiMax = Random.Range(everEndless.meiboMinCount60, everEndless.meiboMaxCount60);
                break;
            case 5:
                buguaiMax = Random.Range(everEndless.meiboMinCount90, everEndless.meiboMaxCount90);
                break;
            default:
                break;
        }

        ShuaMonsterEndlessForeach1060_2();
    }
    void ShuaMonsterEndlessForeach1060_2()
    {
        foreach (var item in posS)
        {
            if (buguaiNow >= buguaiMax)
            {
                break;
            }
            if (Random.Range(0, eventhings.randomMonRange) == 0)
            {
                MakeAmonster(item);
                buguaiNow++;
            }
        }
        // Bursts ignore the monster cap and loop over the points until buguaiMax are placed, then
        // buguaiNow resets for the next phase.
        if (buguaiNow < buguaiMax)
        {
            ShuaMonsterEndlessForeach1060_2();
        }
        else
        {
            buguaiNow = 0;
            return;
        }
    }

    public void HowMonsNow(long monHP)
    {
        myEXP += monHP;
        // Fill is the share of the level budget reported so far: 250 of 1000 gives 0.25.
        expbang.GetComponent<Image>().fillAmount = 1f * myEXP / (1f * thislevelMonsterMaxHP);
        float f = expbang.GetComponent<Image>().fillAmount;

        // The else-if chain advances at most one phase per call: if one report lifts fill from
        // 0.05 to 0.45, only phase 2 starts, and phase 3 waits for the next report.
        if (buguai == 1 & f>=0.1f)
        {
            buguai = 2;
            ShuaMonsterEndlessForeach1060();
        }
        else if (buguai == 2 & f >= 0.4f)
        {
            buguai = 3;
            ShuaMonsterEndlessForeach1060();
        }
        else if (buguai == 3 & f >= 0.6f)
        {
            buguai = 4;
            ShuaMonsterEndlessForeach1060();
        }
        else if(buguai == 4 & f >= 0.9f)
        {
            buguai = 5;
            ShuaMonsterEndlessForeach1060();
        }



        // When the budget reaches zero, it is clamped, the burst phase goes idle and control
        // passes to Gamelevel.
        thislevelMonsterNowHP -= monHP;
        if (thislevelMonsterNowHP <= 0L)
        {
            buguai = 0;
            thislevelMonsterNowHP = 0L;

            Gamelevel();
        }
    }

    void Gamelevel()//下一关
    {
        if (isEndlessLevel)
        {
            // An endless clear shows the level-up effect, advances the level, empties the bar,
            // loads the next budget and clears the field through killAllmonster.
            Instantiate(levelUPperfab, eventhings.UIshowGameobj.transform);

            gameEndlessLevel++;
            expbang.GetComponentInChildren<Text>().text = gameEndlessLevel.ToString();
            myEXP = 0L;
            expbang.GetComponent<Image>().fillAmount = 0f;

            mytxt_controller = GetComponent<txt_controller>();
            thislevelMonsterNowHP = thislevelMonsterMaxHP = mytxt_controller.GetEndless_difficulty(gameEndlessLevel).difficulty;

            killAllmonster._killAllmonster.killallMonsStart();
        }

        else if (allMonster == 0)
        {
            // A normal level counts as cleared only when no monster is left; otherwise only the
            // burst restart below runs.
            gamelevel++;

            expbang.GetComponentInChildren<Text>().text = gamelevel.ToString();

            // The clear screen waits 0.12 seconds per hero (5 heroes give 0.6 seconds), while each
            // hero is stopped and heroDead is called below.
            Invoke("showlevelUI", 0.12f * eventhings.heroTranS.Count);

            for (int i = 0; i < eventhings.heroTranS.Count; i++)
            {
                eventhings.heroTranS[i].gameObject.GetComponent<followPlayer>().stopmove = true;
                eventhings.heroTranS[i].gameObject.GetComponent<Hero_controller>().heroDead();
            }
            // The list is emptied after the loop, not inside it, so indices stay valid while
            // iterating.
            eventhings.heroTranS.Clear();

            foreach (var item in eventhings.AllotherS_GameObject.GetComponentsInChildren<SpriteRenderer>())
            {
                Destroy(item.gameObject);
            }

            myEXP = 0L;
            expbang.GetComponent<Image>().fillAmount = 0f;
        }


        StartCoroutine(buguaiStart());//这要加，不然没法刷怪
    }

    void showlevelUI()
    {
        // The level-clear screen stops time until one of its buttons runs guoguanbutton.
        guoguan.SetActive(true);
        Time.timeScale = 0f;
    }

    void guoguanbutton()
    {
        Time.timeScale = 1f;

        FightCamera._fightCamera.gameObject.GetComponent<Camera>().orthographicSize = 4.8f;

        guoguan.SetActive(false);
    }


    void FixedUpdate()
    {
        // time1 grows by 0.02 per physics step, which matches seconds when the fixed timestep is
        // 0.02.
        time1 += 0.02f;

        runtoMakehero1();
    }

    void runtoMakehero1()
    {
        if (!makeherobuff & thisherobuffS != null)
        {
            return;
        }

        for (int i = 0; i < thisherobuffS.GetLength(0); i++)
        {
            if (time1 > thisherobuffS[i, 0])
            {
                // Overwriting the trigger time makes each row fire once per level, whether or not
                // its chance roll succeeds.
                thisherobuffS[i, 0] = 9999999;

                if (Random.Range(1, 101) <= thisherobuffS[i, 1])
                {
                    // Random.Range(1, 101) gives 1–100, so column 1 is a direct percent; the + 1
                    // makes column 3 inclusive, so 2 and 4 give 2, 3 or 4 pickups.
                    int makehero = Random.Range(thisherobuffS[i, 2], thisherobuffS[i, 3] + 1);
                    // The cap is checked once before the batch, so the whole batch spawns whenever
                    // nowMaxheroBuff is at or below maxHerobuff.
                    if (nowMaxheroBuff <= eventhings.maxHerobuff)
                    {
                        for (int ii = makehero; ii > 0; ii--)
                        {
                            GotoMakeherobuff();
                        }
                    }
                }
            }
        }
    }

    IEnumerator RuntoMakeheroEndless()//按时刷新buff
    {
        yield return new WaitForSeconds(2f);

        if (nowMaxheroBuff <= everEndless.maxHerobuff)
        {
            GotoMakeherobuff();
        }
        // With the 2-second lead-in, a full cycle lasts makeHerobuffTime seconds.
        yield return new WaitForSeconds(everEndless.makeHerobuffTime - 2f);

        StartCoroutine(RuntoMakeheroEndless());
    }

    IEnumerator RuntoMakebuffEndless()//按时刷新buff
    {
        yield return new WaitForSeconds(3f);

        GotoMakebuffbuff(everEndless.makebuffMax01);
               
        yield return new WaitForSeconds(everEndless.makebufftime - 3f);

        StartCoroutine(RuntoMakebuffEndless());
    }

    IEnumerator RuntoMakebuffEndless02()//随机刷buff，少少
    {
        yield return new WaitForSeconds(everEndless.makebufftime02);

        GotoMakebuffbuff(everEndless.makebuffMax02);

        StartCoroutine(RuntoMakebuffEndless02());
    }


    void GotoMakeherobuff()
    {
        var dropPosS=makeheroAndbuffPosS.GetComponentsInChildren<SpriteRenderer>();
        Instantiate(heroBuffprefab, dropPosS[Random.Range(0, dropPosS.Length)].gameObject.transform.position, Quaternion.identity, eventhings.AllotherS_GameObject.transform);
    }

    void GotoMakebuffbuff(int max)
    {
        // Buffs spawn only while allbuffS is below max; drop points are picked uniformly and there
        // must be at least one.
        if (allbuffS < max)
        {
            var dropPosS = makeheroAndbuffPosS.GetComponentsInChildren<SpriteRenderer>();
            Instantiate(buffprefab, dropPosS[Random.Range(0, dropPosS.Length)].gameObject.transform.position, Quaternion.identity, eventhings.AllotherS_GameObject.transform);
        }
    }

    void MakeAmonster(SpriteRenderer pos)//跳出来一个怪
    {
        int monID;//为接下来的随机数做准备
        //根据关卡白名单
        string[] MonUnlockedList = mytxt_controller.GetEndless_difficulty(gameEndlessLevel).type.Split('|');//把该关卡怪物的情况读入
        List<GameObject> MonUnlockedGameobjectList = new List<GameObject>();//可以刷到的怪物和相应情况的list
        for (int i = 0; i < MonUnlockedList.Length; i++)//在这个表里面，1是蓝怪，2是红怪，3是黄怪。
        {
            switch (int.Parse(MonUnlockedList[i]))
            {
                case 1:
                    MonUnlockedGameobjectList.Add(Mon01);
                    break;
                case 2:
                    MonUnlockedGameobjectList.Add(Mon02);
                    break;
                case 3:
                    MonUnlockedGameobjectList.Add(Mon03);
                    if (kaishibaifenbi == 0)//为计算黄怪比例做准备：转折点记录
                    {
                        kaishibaifenbi = gameEndlessLevel;
                    }
                    break;
                case 4:
                    MonUnlockedGameobjectList.Add(Mon04);
                    break;
                default:
                    break;
            }
        }

        int i100 = Random.Range(1, 101);
        GameObject mon = null;
        switch (MonUnlockedGameobjectList.Count)//判定有几种怪之后生成：
        {
            case 1:
                mon = Mon01;//蓝怪
                monID = 2;
                break;
            case 2:
                // With two kinds, i100 of 1–70 gives Mon01 and 71–100 gives Mon02, a 70/30 split.
                if (i100 <= 70)
                {
                    mon = Mon01;//蓝怪
                    monID = 2;
                }
                else
                {
                    mon = Mon02;//红怪
                    monID = 1;
                }
                break;
            case 3:
                // l counts the endless levels since type 3 first appeared; it is 0 on that level.
                int l = (gameEndlessLevel - kaishibaifenbi);//得到计算要用的第几关

                float xiaolv;
                float xiaolan;
                // Mon01's share falls by xiaolvless per level down to xiaolvminimum, and Mon02's
                // moves by xiaolanless within its minimum and maximum; Math.Round rounds halves to
                // even, so 0.5 × 5 = 2.5 becomes 2.
                if (everEndless.xiaolv - (int)Math.Round(everEndless.xiaolvless * l) < everEndless.xiaolvminimum)
                {
                    xiaolv = everEndless.xiaolvminimum;
                }
                else
                {
                    xiaolv = everEndless.xiaolv - (int)Math.Round(everEndless.xiaolvless * l);
                }

                if (everEndless.xiaolan - (int)Math.Round(everEndless.xiaolanless * l) < everEndless.xiaolanminimum)
                {
                    xiaolan = everEndless.xiaolanminimum;
                }
                else if (everEndless.xiaolan - (int)Math.Round(everEndless.xiaolanless * l) > everEndless.xiaolanmaxmum)
                {
                    xiaolan = everEndless.xiaolanmaxmum;
                }
                else
                {
                    xiaolan = everEndless.xiaolan - (int)Math.Round(everEndless.xiaolanless * l);

                }

                // i100 picks a band: with xiaolv 50 and xiaolan 30, 1–50 gives Mon01, 51–80 Mon02
                // and 81–100 Mon03.
                if (i100 <= xiaolv)
                {
                    mon = Mon01;//蓝怪
                    monID = 2;
                }
                else if (i100 <= xiaolan + xiaolv)
                {
                    mon = Mon02;//红怪
                    monID = 1;
                }
                else
                {
                    mon = Mon03;//黄怪
                    monID = 3;
                }
                break;
            // Any other count, including four kinds, logs an error and leaves mon null.
            default:
                monID = 1;
                Debug.LogError(gameObject + "关卡刷怪出错了");
                break;
        }

        float T = Random.Range(0.01f, 2.01f);
        StartCoroutine(RandomMonTime(mon, T, monID, pos));//在0.01-2秒填入敌人
    }

    IEnumerator RandomMonTime(GameObject whichMon, float f, int iD, SpriteRenderer pos)
    {
        // pos is read after the wait, so the spawn point must still exist when the delay ends.
        yield return new WaitForSeconds(f);
        var monster = Instantiate(whichMon, pos.gameObject.transform.position, Quaternion.identity, eventhings.AllmonsterS_GameObject.transform);
        monster.GetComponent<MonHP>().id = iD;
        // A monster landing within 2 units of the player is removed at once and counted off again.
        if (Vector2.Distance(monster.transform.position, eventhings.playerPos) <= 2f)
        {
            allMonster -= 1;
            Destroy(monster);
        }

    }
}
