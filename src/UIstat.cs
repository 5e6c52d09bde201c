/*
 * Runs the start screen: each of the four upgrade buttons calls buttonAll to reset the others,
 * then shows its highlighted sprite and opens its own panel, and the start button launches a run.
 * ButtonStrat restores normal time, shows the fight UI and spawns and links the hero; movebutton
 * then slides the buttons down and fades the logo every 0.05 s until stopbutton, 0.8 s later,
 * enables movement, starts the level and hides this screen. UIreduction and theEixtbutton put the
 * screen back, and UIreduction also refreshes the saved totals.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Unity.Mathematics;

/// <summary> 开始的UI界面事件触发 </summary>
public class UIstat : MonoBehaviour
{
    [Header("预制体：")]
    //主角预制体
    public GameObject heroPrefab;

    //战斗的UI
    public GameObject fightUI;
    //五个按钮的父物体
    public GameObject allbutton;
    //云朵Logo
    public GameObject logoimage;

    //按钮的图片
    public Sprite PlayerSpriteA;
    public Sprite PlayerSpriteB;
    public Sprite SkillSpriteA;
    public Sprite SkillSpriteB;
    public Sprite HeroSpriteA;
    public Sprite HeroSpriteB;
    public Sprite MoneySpriteA;
    public Sprite MoneySpriteB;
    [Header("组件")]
    //五个按钮类
    public Button buttonStrat;
    public Button Playerbutton1;
    public Button Skillbutton2;
    public Button HeroSbutton3;
    public Button Moneybutton4;

    //五个UI升级面板
    public GameObject playerUPbroad_Image;
    public GameObject moneyUPbroad_Image;
    public GameObject heroUPbroad_Image;
    public GameObject skillUPbroad_Image;
    //金币文本UI的显示
    public Text coinTxt;
    public Text vitalityTxt;
    //最大击杀
    public Text topKill;
    //单例模式
    public static UIstat _uIstat;

    //初始时的UIbutton组位置
    public RectTransform uiPosition;

    void Awake()
    {
        if (_uIstat == null)
        {
            _uIstat = this;
        }
        else { Destroy(this); }
        buttonStrat.onClick.AddListener(ButtonStrat);
        Playerbutton1.onClick.AddListener(Playonbutt1);
        Skillbutton2.onClick.AddListener(Skillonbutt2);
        HeroSbutton3.onClick.AddListener(Heroonbutt3);
        Moneybutton4.onClick.AddListener(Moneyonbutt4);
        // Keeps the player still until the start animation finishes.
        eventhings.PlayerAllSpeed = 0;
        topKill.text = PlayerPrefs.GetInt("击杀").ToString();
    }

    private void Start()
    {
        // Reads saved values in Start, after all Awake calls have run.
        ShowCoinVitalityTxtvitality();
    }
    /// <summary>
    /// 首页UI show出时出事具体数值
    /// </summary>
    public void theEixtbutton()
    { 
        logoimage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        // Resets by local position, unlike UIreduction, which uses world position.
        allbutton.GetComponent<RectTransform>().localPosition = uiPosition.localPosition;
    }

    /// <summary>
    /// 开始按钮动画和UI
    /// </summary>
    private void ButtonStrat()
    {
     //开始游戏时有一个动画
        InvokeRepeating("movebutton", 0f, 0.05f);
        //延时0.8秒关闭覆盖UI
        Invoke("stopbutton", 0.8f);
        // Set before the first invoke fires, so the 0.8 s animation runs at normal speed even
        // after a results screen left time at 0.
        Time.timeScale = 1;
        fightUI.SetActive(true);
        FightCamera._fightCamera.CanmerDA(); 
        //产生一个玩家
        GameObject playerOne = Instantiate(heroPrefab);
        // Scales the new hero to 1.3 and hands its transform to the player's move component.
        playerOne.transform.localScale = new Vector2(1.3f, 1.3f);
        eventhings.playercq.GetComponent<move>().myHero = playerOne.transform;
        // Start-of-run invincibility, the same message a revive sends.
        eventhings.playercq.SendMessage("NowInvincible");
        // Empties the experience bar for the new run.
        GamepLevel._gamepLevel.expbang.GetComponent<Image>().fillAmount = 0f;
    }

    /// <summary>
    /// 开始界面上UI的退出动画
    /// </summary>
    private void movebutton()
    {
        RectTransform rectButton = allbutton.GetComponent<RectTransform>();
        // About 16 ticks in 0.8 s move the group roughly 160 units down.
        rectButton.position += Vector3.down * 10;
        // Also closes any upgrade panel left open while the screen slides away.
        buttonAll();
        Image imagelogo = logoimage.GetComponent<Image>();
        // Alpha drops by 0.06 a tick, from 1 to about 0.04 over 16 ticks.
        imagelogo.color -= new Color(0, 0, 0, 0.06f);
    }

    /// <summary>
    /// 结束开始UI的功能
    /// </summary>
    private void stopbutton()
    {
        // Movement resumes only here, once the animation ends.
        eventhings.PlayerAllSpeed = 1;
        // Cancels the repeating movebutton.
        CancelInvoke();
        //游戏terget生成第一个敌机
        GamepLevel._gamepLevel.LevelmakeEndless();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 5个按钮的点击UI换图片
    /// </summary>
    private void Playonbutt1()
    {
        // Resetting first leaves only the clicked button highlighted and only its panel open.
        buttonAll();
        Playerbutton1.GetComponent<Image>().sprite = PlayerSpriteB;
        playerUPbroad_Image.SetActive(true);
        Audio_Controller._myAUD.ButtonMp3Play();
    }
    private void Skillonbutt2()
    {
        buttonAll();
        Skillbutton2.GetComponent<Image>().sprite = SkillSpriteB;
        skillUPbroad_Image.SetActive(true);
        Audio_Controller._myAUD.ButtonMp3Play();
    }
    private void Heroonbutt3()
    {
        buttonAll();
        HeroSbutton3.GetComponent<Image>().sprite = HeroSpriteB;
        heroUPbroad_Image.SetActive(true);
        Audio_Controller._myAUD.ButtonMp3Play();
    }
    private void Moneyonbutt4()
    {
        buttonAll();
        Moneybutton4.GetComponent<Image>().sprite = MoneySpriteB;
        moneyUPbroad_Image.SetActive(true);
        Audio_Controller._myAUD.ButtonMp3Play();
    }
    /// <summary>
    /// 让所有按钮的UI图片还原
    /// </summary>
    public void buttonAll()
    {
        // A sprites are the normal state and B the highlighted one.
        Playerbutton1.GetComponent<Image>().sprite = PlayerSpriteA;
        Skillbutton2.GetComponent<Image>().sprite = SkillSpriteA;
        HeroSbutton3.GetComponent<Image>().sprite = HeroSpriteA;
        Moneybutton4.GetComponent<Image>().sprite = MoneySpriteA;
        //关闭UI面板
        playerUPbroad_Image.SetActive(false);
        skillUPbroad_Image.SetActive(false);
        heroUPbroad_Image.SetActive(false);
        moneyUPbroad_Image.SetActive(false);
    }
    public void ShowCoinVitalityTxtvitality()
    {
        // Missing keys read as 0.
        coinTxt.text = PlayerPrefs.GetInt("金币").ToString();
        vitalityTxt.text = PlayerPrefs.GetInt("体力").ToString();
        topKill.text = PlayerPrefs.GetInt("击杀").ToString();
    }

    internal void UIreduction()//还原初始UI
    {
        allbutton.GetComponent<RectTransform>().position = uiPosition.position;
        // Brings the logo back to full opacity after the start fade.
        logoimage.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        ShowCoinVitalityTxtvitality();
    }
}
