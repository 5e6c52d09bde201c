/*
 * Runs the end of a run. uiGameOver opens the death panel once per death, guarded by imdead, slows
 * time to 0.01 and starts DeadCountdown. The player can revive by spending one 体力 or the current
 * coin price, which stops the countdown, restores health and grants invincibility. If the
 * countdown reaches zero, GoTosettlementUI banks the coins, updates the best kill count and clears
 * the run counters, and BackButton then tears the level down and returns to the start screen.
 * ResurrectedrOne counts revives in the run and raises the coin price.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary> UI分数 和结束游戏 </summary>
public class UIGameOver : MonoBehaviour
{

    [Header("组件：")]
    public Text hptext;//显示生命位置
    public GameObject gameOverUI;//死亡UI
    public GameObject settlementUI;//结算UI
    public GameObject stateUI; //开始UI

    private int resCoinNow; //现在复活价格;
    private readonly int resCoinCount = 100; //复活价格;


    public Button tili_Button, coin_Button; //复活的按钮

    public Text timeDeadCountdown; //死亡倒计时
    public Text topkill_text;
    public Text nowkill_text;
    public Button endGame_button;
    public Text levelcoin1;
    public Text levelcoin2;
    public Text resCoin1;
    public Text resCoin2;

    //单例
    public static UIGameOver _UIGameOver;
    //倒计时秒数
    private int countDownTime;

    //是否死亡
    private bool imdead = false;
    /// <summary>
    /// Revives bought in this run; it raises the coin price and is reported and reset in
    /// BackButton.
    /// </summary>
    private int ResurrectedrOne = 0;
    //UI显示出的钱
    public Text topShowCoin, topShowTili;
    //体力和金币不足面板的显示
    public GameObject noTili_image, noCoin_image;
    private void Update()
    {

    }
    private void Awake()
    {
        countDownTime = TssSystem.deadTimeToTesurrection;
        if (_UIGameOver == null)
        {
            _UIGameOver = this;
        }
        else { Destroy(this); }

        tili_Button.onClick.AddListener(Jixugame_tili);
        coin_Button.onClick.AddListener(Jixugame_coin);
        endGame_button.onClick.AddListener(BackButton);
        // Both panels start hidden; uiGameOver and the countdown reveal them.
        gameOverUI.SetActive(false);
        settlementUI.SetActive(false);
    }
    /// <summary>
    /// 死亡后展示复活界面
    /// </summary>
    public void uiGameOver()
    {


        // imdead keeps a second call during the same death from restarting the countdown or
        // resetting the price.
        if (imdead == false)
        {
            imdead = true;
            //开启UI
            gameOverUI.SetActive(true);
            //复活有关数值也是顶上
            countDownTime = TssSystem.deadTimeToTesurrection;
            timeDeadCountdown.text = countDownTime.ToString() + "s";
            // Gameplay nearly freezes behind the panel while its buttons still respond.
            Time.timeScale = 0.01f;

            // Integer division raises the price every second revive: 0 or 1 revives cost 100, 2 or
            // 3 cost 200, 4 costs 300.
            resCoinNow = resCoinCount + resCoinCount * (ResurrectedrOne / 2);
            resCoin1.text = resCoin2.text = resCoinNow.ToString();
            //开启倒计时
            StartCoroutine(DeadCountdown());

            //各种UI的初始判定
            noTili_image.SetActive(false);
            noCoin_image.SetActive(false);
            // Shows the saved totals so the player can see whether either revive is affordable.
            topShowCoin.text = PlayerPrefs.GetInt("金币").ToString();
            topShowTili.text = PlayerPrefs.GetInt("体力").ToString();
        }
    }

    /// <summary>复活倒计时UI显示</summary>
    IEnumerator DeadCountdown()
    {
        //倒计时
        countDownTime--;
        // Scaled wait: at timeScale 0.01 this lasts about one real second, so a countdown starting
        // at N shows N-1 down to 0 over roughly N seconds.
        yield return new WaitForSeconds(0.01f);
        //倒计时文字显示
        timeDeadCountdown.text = countDownTime.ToString() + "s";
        if (countDownTime <= 0)
        {
            countDownTime = 0;
            // Clearing imdead lets a later death open the panel again.
            imdead = false;
            gameOverUI.SetActive(false);
            GoTosettlementUI();
            // Gameplay stays fully stopped behind the results screen until BackButton sets
            // timeScale back to 1.
            Time.timeScale = 0;
        }
        else
        {
            // Each step starts a fresh coroutine instead of looping, and StopAllCoroutines from a
            // revive ends the chain.
            StartCoroutine(DeadCountdown());
        }
    }

    /// <summary>
    /// 没选择复活进入结算UI
    /// </summary>
    private void GoTosettlementUI()
    {
        settlementUI.SetActive(true);
        //UGUI第一关卡数值显示
        topkill_text.text = PlayerPrefs.GetInt("击杀").ToString();
        nowkill_text.text = eventhings.playerkill.ToString();

        // Banks the run's coins into the saved total before the run counters are cleared.
        PlayerPrefs.SetInt("金币", eventhings.playerCoins + PlayerPrefs.GetInt("金币"));

        //UGUI第二关卡数值显示
        levelcoin1.text = levelcoin2.text = eventhings.playerCoins.ToString();

        // Both coin counters go to zero, so AddCoin in UIshowCoinKill has nothing left to count up
        // to.
        GetCoin.nowCoin = 0;
        eventhings.playerCoins = 0;
        UIshowCoinKill._uIshow.coinText.text = "0";
        //计算数据加减等
        if (Application.platform == RuntimePlatform.Android)
        {
            // Analytics events are sent only on Android.
            Umeng.Analytics.Event("HB_2001", eventhings.playerkill.ToString());
        }
        //判断一下最大击杀
        if (eventhings.playerkill > PlayerPrefs.GetInt("击杀"))
        {
            // Only a strictly higher run replaces the saved best.
            PlayerPrefs.SetInt("击杀", eventhings.playerkill);
            if (Application.platform == RuntimePlatform.Android)
            {
                Umeng.Analytics.Event("HB_2002", PlayerPrefs.GetInt("击杀").ToString());
            }
        }
        UIshowCoinKill._uIshow.monsterKills = 0;
        eventhings.playerkill = 0;

    }

    /// <summary>点击结算按钮游戏</summary>
    private void BackButton()
    {
        Time.timeScale = 1;
        UIshowCoinKill._uIshow.killText.text = "0";
        //退出游戏的时候
        //各种停止协程
        StopAllCoroutines();
        // Stops this object's countdown chains and the level's coroutines before the objects they
        // touch are destroyed.
        GamepLevel._gamepLevel.StopAllCoroutines();
        //子弹和敌机销毁
        DestroyAllCloneS();
        //销毁所有身后道士预制体
        eventhings.heroTranS.Clear();
        // GameObject.Find returns only one active object with this exact name.
        Destroy(GameObject.Find("HeroForPlayer(Clone)"));
        //英雄停下
        eventhings.PlayerAllSpeed = 0;
        //归为
        eventhings.playercq.transform.position = Vector2.zero;
        //各种经验归零
        GamepLevel._gamepLevel.myEXP = 0;
        // Level back to 1 and health refilled so the next ButtonStrat starts a fresh run.
        GamepLevel._gamepLevel.gameEndlessLevel = 1;
        PlayerHP._playerHP.myNowMeHP = eventhings.playerhp;
        //开启开始页面显示
        stateUI.SetActive(true);
        UIstat._uIstat.UIreduction();

        if (Application.platform == RuntimePlatform.Android)
        {
            Umeng.Analytics.Event("ZD_1001", ResurrectedrOne.ToString());
            // Adds this run's revives to the saved lifetime total before the counter is reset.
            PlayerPrefs.SetInt("最大复活", PlayerPrefs.GetInt("最大复活") + ResurrectedrOne);
            Umeng.Analytics.Event("ZD_1002", PlayerPrefs.GetInt("最大复活").ToString());
        }
        ResurrectedrOne = 0;
        //开始界面主角透明
        eventhings.playercq.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        //结算界面关闭
        settlementUI.SetActive(false);
        // Deactivates the object holding this component together with its UI.
        gameObject.SetActive(false);
    }
    /// <summary>杀死所有裁剪体</summary>
    private void DestroyAllCloneS()
    {
        // Zeroes the level's buff, hero-buff and monster counters to match the emptied containers.
        GamepLevel._gamepLevel.allbuffS = 0;
        GamepLevel._gamepLevel.nowMaxheroBuff = 0;
        GamepLevel._gamepLevel.allMonster = 0;
        // Destroy takes effect at the end of the frame, so child indices stay valid while each
        // loop runs.
        int bulletCount = eventhings.allbulletS_GameObject.transform.childCount;
        for (int i = 0; i < bulletCount; i++)
        {
            Destroy(eventhings.allbulletS_GameObject.transform.GetChild(i).gameObject);
        }
        int monsterCount = eventhings.AllmonsterS_GameObject.transform.childCount;
        for (int i = 0; i < monsterCount; i++)
        {
            Destroy(eventhings.AllmonsterS_GameObject.transform.GetChild(i).gameObject);
        }
        int otherCount = eventhings.AllotherS_GameObject.transform.childCount;
        for (int i = 0; i < otherCount; i++)
        {
            Destroy(eventhings.AllotherS_GameObject.transform.GetChild(i).gameObject);
        }
    }

    /// <summary> 体力足够时继续游戏 </summary>
    private void Jixugame_tili()
    {
        // Needs at least one 体力; otherwise a short warning flashes and the countdown keeps going.
        if (PlayerPrefs.GetInt("体力") > 0)
        {
            // Ends the DeadCountdown chain so the results screen never opens for this death.
            StopAllCoroutines();
            PlayerPrefs.SetInt("体力", PlayerPrefs.GetInt("体力")-1);
            gameOverUI.SetActive(false);
            Time.timeScale = 1;
            //生命值恢复预备状态
            PlayerHP._playerHP.myNowMeHP = eventhings.playerhp;

            //添加一个复活无敌
            eventhings.playercq.SendMessage("NowInvincible");
            // The player and every hero in heroTranS receive NowInvincible, so the whole party is
            // protected after reviving.
            if (eventhings.heroTranS.Count > 0)
            {
                foreach (Transform tr in eventhings.heroTranS)
                {
                    tr.SendMessage("NowInvincible");
                }
            }
            imdead = false;
            // Counts the revive toward the next coin price.
            ResurrectedrOne++;
        }
        else
        {
            StartCoroutine(NOtilinow());
        }
    }

    IEnumerator NOcoinnow()
    {
        // Hides the other warning so only one shows at a time.
        noTili_image.SetActive(false);
        noCoin_image.SetActive(true);
        // 0.003 scaled seconds at timeScale 0.01 is about 0.3 real seconds.
        yield return new WaitForSeconds(0.003f);
        noCoin_image.SetActive(false);
    }
    IEnumerator NOtilinow()
    {
        noTili_image.SetActive(true);
        noCoin_image.SetActive(false);
        yield return new WaitForSeconds(0.003f);
        noTili_image.SetActive(false);
    }
    /// <summary> 金币足够时继续游戏 </summary>
    private void Jixugame_coin()
    {

        // Coins covering the current price are required; the price was fixed when the death panel
        // opened.
        if (PlayerPrefs.GetInt("金币") >= resCoinNow)
        {
            StopAllCoroutines();
            // Deducts the price fixed when the panel opened; the rest of the revive matches
            // Jixugame_tili.
            PlayerPrefs.SetInt("金币", PlayerPrefs.GetInt("金币")-resCoinNow);
            gameOverUI.SetActive(false);
            Time.timeScale = 1;
            //生命值恢复预备状态
            PlayerHP._playerHP.myNowMeHP = eventhings.playerhp;

            //添加一个复活无敌
            eventhings.playercq.SendMessage("NowInvincible");
            if (eventhings.heroTranS.Count > 0)
            {
                foreach (Transform tr in eventhings.heroTranS)
                {
                    tr.SendMessage("NowInvincible");
                }
            }
            imdead = false;
            ResurrectedrOne++;
        }
        else
        {
            StartCoroutine(NOcoinnow());
        }
    }
}
