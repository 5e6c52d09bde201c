/*
 * Shows the run's coin and kill counts and animates them. AddKill and AddCoin each raise the shown
 * count by one every 0.2 s until it reaches monsterKills or GetCoin.nowCoin, setting a wobble
 * flag. Update tilts the coin icon and stretches the kill icon while their flags are set, and
 * ToStop clears both every second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// UI中显示的金币和数量
/// </summary>
public class UIshowCoinKill : MonoBehaviour
{
    public static UIshowCoinKill _uIshow;
    public Text coinText, killText;//分数文本

    public int monsterKills;

    private float f;//抖
    private float r;//随机移动
    public GameObject coinImage, killImage;//两个不同图片的位置

    //抖动,和击杀图片的抖动
    private bool killAnim, coinAnim;

    void Awake()
    {
        if (_uIshow == null)
        {
            _uIshow = this;
        }
        else
        {
            Destroy(this);
        }
        //发送ui的活动
        eventhings.UIshowGameobj = this.gameObject;

        //给UI的金币和杀怪负值
        coinText.text = eventhings.playerCoins.ToString();
        killText.text = eventhings.playerkill.ToString();

        //游戏开始后开启1秒一次的停止UI协程
        InvokeRepeating("ToStop", 1, 1);

    }

    public void VoidCoinText()
    {

        coinText.text = eventhings.playerCoins.ToString();
    } 
    
    public void VoidKillText()
    {

        // Each call starts its own chain, so overlapping calls step the count in parallel.
        StartCoroutine(AddKill());
    }

    //增加杀怪影片
    public IEnumerator AddKill()
    {
        if (monsterKills > eventhings.playerkill)
        {
            eventhings.playerkill++;
            killText.text = eventhings.playerkill.ToString();
            killAnim = true;
            yield return new WaitForSeconds(0.2f);
            StartCoroutine(AddKill());
        }

    }//增加金币影片
    public IEnumerator AddCoin()
    {
        if (GetCoin.nowCoin > eventhings.playerCoins)
        {
            eventhings.playerCoins++;
            coinText.text = eventhings.playerCoins.ToString();
            coinAnim = true;
            yield return new WaitForSeconds(0.2f);
            StartCoroutine(AddCoin());
        }
    }
    /// <summary>适用于击杀和金币的抖动动画</summary>
    void Update()
    {
        f += 3;
        r += 0.2f;
        if (coinAnim)
        {
   // PingPong keeps f within 0 to 35, giving a tilt between -17.5 and 17.5 degrees; f = 3 gives
   // -14.5.
   coinImage.GetComponent<RectTransform>().rotation = Quaternion.Euler(0,0 ,Mathf.PingPong(f, 35f)-17.5f);
        }
        if (killAnim)
        {
          // X scale swings between 0.75 and 1.25 and Y between 0.85 and 1.15; z stays 0.
          killImage.GetComponent<RectTransform>().localScale  = new Vector3(1+(Mathf.PingPong(r, 5) / 10 - 0.25f) ,   1+(Mathf.PingPong(r, 3) / 10 - 0.15f), 0);

        }
    }

    //UI的这两个图片停止摇动
    private void ToStop()
    {
        // r keeps running; only f restarts from zero.
        f = 0;
        killAnim = false;
        coinAnim = false;
        coinImage.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, 0);
        killImage.GetComponent<RectTransform>().localScale = new Vector3(1,  1,  0);
    }
}
