/*
 * Keeps a stamina counter in PlayerPrefs that refills one point per interval, both during play and
 * while the app is closed. Awake seeds default keys on the first launch, clamps stamina, restores
 * the saved countdown and credits offline time through TimeOnline, then starts two self-restarting
 * coroutines. ONlineTime saves the current time and countdown every second so the next launch can
 * measure time away. OnGameTime counts down, awards points and updates the label. On Android,
 * Start also reports per-color progress counts to Umeng analytics.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TssSystem : MonoBehaviour
{
    // 体力系统

    // 体力上限
    public int maxVitality = 5;

    // 体力恢复间隔
    public static float getVitalityTime = 10;

    // 玩家出生的角色ID
    public static int playerStartID = 1;

    //  死亡复活时间
    public Text myVitalityText;
    public static int deadTimeToTesurrection = 3;

    // 退了多久
    internal static double offineTime = 0;

    // 退出之前 剩下增加一点体力的秒数
    internal static double waitTimeToVitality = 0;

    private void Awake() 
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a zero play count marks a first
        // launch and the defaults are written only then.
        if(PlayerPrefs.GetInt("游戏次数") == 0)
        {
            // 初始化体力
            PlayerPrefs.SetInt("体力",maxVitality);
            PlayerPrefs.SetInt("击杀",0);

            PlayerPrefs.SetInt("金币",0);
            PlayerPrefs.SetInt("单局复活",0);
            PlayerPrefs.SetInt("最大复活",0);


            // 颜色副本的所有关卡完成数量
            PlayerPrefs.SetInt("黄1",0);
            PlayerPrefs.SetInt("蓝2",0);
            PlayerPrefs.SetInt("紫3",0);
            PlayerPrefs.SetInt("红4",0);
            PlayerPrefs.SetInt("绿5",0);

            // 颜色的解锁 等级
            PlayerPrefs.SetInt("黄有",0);
            PlayerPrefs.SetInt("蓝有",0);
            PlayerPrefs.SetInt("紫有",0);
            PlayerPrefs.SetInt("红有",0);
            PlayerPrefs.SetInt("绿有",0);
        }

        // 第几次完成游戏
        PlayerPrefs.SetInt("游戏次数",PlayerPrefs.GetInt("游戏次数")+1);

        // 没有负数的体力
        if(PlayerPrefs.GetInt("体力") < 0)
        PlayerPrefs.SetInt("体力",0);

        // Below max, the countdown saved at exit resumes; at or above max, stamina is clamped to
        // max.
        if(PlayerPrefs.GetInt("体力") < maxVitality)
        {
            waitTimeToVitality = PlayerPrefs.GetFloat("退出时倒计时");
        }
        else{PlayerPrefs.SetInt("体力",maxVitality);}

        // TimeOnline must run after the clamp above, because it reads stamina and the saved
        // countdown, and it may overwrite waitTimeToVitality.
        offineTime = TimeOnline();

        StartCoroutine(ONlineTime());
        StartCoroutine(OnGameTime());
    }

    private void Start() {
         if (Application.platform == RuntimePlatform.Android)
         {
             // Analytics runs only on Android and sends the five color completion counts under one
             // event id.
             Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Android");
             Umeng.Analytics.SetLogEnabled(true);
             Umeng.GA.ProfileSignIn("Hello YouMeng");
             Dictionary<string, string> dict = new Dictionary<string, string>();
             dict.Add("黄",PlayerPrefs.GetInt("黄1").ToString());
             dict.Add("蓝",PlayerPrefs.GetInt("蓝2").ToString());
             dict.Add("紫",PlayerPrefs.GetInt("紫3").ToString());
             dict.Add("红",PlayerPrefs.GetInt("红4").ToString());
             dict.Add("绿",PlayerPrefs.GetInt("绿5").ToString());
             Debug.Log("dict : " +  dict);
             Umeng.Analytics.Event("BB_3001", dict);
         }
    }

    IEnumerator ONlineTime()
    {
        // Each run restarts the coroutine instead of looping, so the time and countdown are
        // rewritten about every second for the object's lifetime. The time string is what
        // TimeOnline parses on the next launch.
        yield return new WaitForSeconds(1);
        DateTime time_now = DateTime.Now;//当前时间
        string t = time_now.ToString();//当前时间的字符串
        PlayerPrefs.SetString("lastTime",t);
        PlayerPrefs.SetFloat("退出时倒计时",(float)waitTimeToVitality);
        StartCoroutine(ONlineTime());
    }

    protected double TimeOnline()
    {
        DateTime time_now = DateTime.Now;//当前时间
        String strLastTime = PlayerPrefs.GetString("lastTime");//上次在线时间,该时间格式要求为 yyyy-MM-dd HH:mm:ss
        double dTime = 0.0;//定义离线时间
        // An empty string means no time was ever saved, so the offline time stays 0.
        if (strLastTime != "")
        {
            DateTime lastTime = Convert.ToDateTime(strLastTime);//上次离线日期格式转换
            // The difference of the two tick spans gives the elapsed time as fractional minutes.
            // Minutes are the unit used by getVitalityTime and by the countdown.
            TimeSpan ts1 = new TimeSpan(lastTime.Ticks);
            TimeSpan ts2 = new TimeSpan(time_now.Ticks);
            dTime = ts2.Subtract(ts1).TotalMinutes ;//离线时间换算成分钟
        }
        double youliang = 0;
        if(PlayerPrefs.GetInt("体力") < maxVitality)
        {
            // 体力，加满体力所需时间 = 剩下没有加满体力的冗余量 * 每增加1点所需的时间

            int a = maxVitality - PlayerPrefs.GetInt("体力") - 1;


            // 加满体力所需总共时间
            float alltime = PlayerPrefs.GetFloat("退出时倒计时") + a*getVitalityTime;

            // 当退出游戏的时间大于了加满体力所需时间
            if(dTime >= alltime)
            {
                // After this branch youliang stays 0, so waitTimeToVitality becomes 0, and
                // OnGameTime resets it once it sees full stamina.
                PlayerPrefs.SetInt("体力",maxVitality);
            }
            else if(dTime < alltime && dTime > PlayerPrefs.GetFloat("退出时倒计时"))
            {
                // 退出游戏时间大于增加1点体力时间
                int newVitality = (int)((dTime - PlayerPrefs.GetFloat("退出时倒计时")) / getVitalityTime) + 1 + PlayerPrefs.GetInt("体力");
                // Example: stamina 2 of 5, saved countdown 4, offline 17. Then alltime is 4 + 2×10
                // = 24, the countdown gives one point at 4 and another at 14, so stamina becomes 4
                // and 7 minutes remain to the next. Offline 24 or more fills stamina.
                PlayerPrefs.SetInt("体力",newVitality);
                // 获取到血量之后 增加体力系统的 代加载时间
                youliang = getVitalityTime - (dTime - PlayerPrefs.GetFloat("退出时倒计时")) % getVitalityTime;
            }
            else
            // 退出游戏时间小于增加1点血量时间
            {
                // When less time has passed than the saved countdown, only the countdown shrinks:
                // 4 minutes saved and 1.5 away leaves 2.5.
                youliang = PlayerPrefs.GetFloat("退出时倒计时") - dTime;
            }

            waitTimeToVitality = youliang;
        }

        // The offline minutes are returned and stored by Awake in offineTime.
        return dTime;
    }



    IEnumerator OnGameTime()
    {
        yield return new WaitForSeconds(0.5f);
        // 剩下增加1 点体力倒计时
        if(PlayerPrefs.GetInt("体力") < maxVitality && waitTimeToVitality > 0 )
        {
            // ChangeStrToTime renders the fractional minutes as minutes and seconds.
            myVitalityText.text = PlayerPrefs.GetInt("体力") + "  " + ChangeStrToTime(waitTimeToVitality.ToString());
            // Each pass waits two half seconds, so subtracting about 1/60 counts the countdown
            // down in minutes.
            waitTimeToVitality -= 0.016667f;
        }
        else if(PlayerPrefs.GetInt("体力") < maxVitality && waitTimeToVitality <=0)
        {
            // When the countdown reaches zero below max, one point is added and the countdown
            // restarts at a full interval.
            waitTimeToVitality = getVitalityTime;

            print("增加体力");
            // 直接增加1点体力
            PlayerPrefs.SetInt("体力",PlayerPrefs.GetInt("体力")+1);
            myVitalityText.text = PlayerPrefs.GetInt("体力") + "   增加";
        }
        else if(PlayerPrefs.GetInt("体力") >= maxVitality)
        {
            myVitalityText.text = PlayerPrefs.GetInt("体力") + "   已满";
            // While stamina is full, the countdown is held at a full interval, so the first point
            // spent starts a fresh wait.
            waitTimeToVitality = getVitalityTime;
        }
        yield return new WaitForSeconds(0.5f);

        StartCoroutine(OnGameTime());
    }

    



    /// <summary>
    /// Turns decimal minutes into "m:ss" by taking two digits from fraction×60/100, written with
    /// eight decimals. Example: "7.5" gives 0.5×60/100 = 0.3, then "0.3000000000", then "30", so
    /// "7:30". "7.25" gives "7:15".
    /// </summary>
    public static string ChangeStrToTime(string decimaTime)
    {
        string time;
        //判断字符串中是否含有.
        if (decimaTime.Contains("."))
        {
            //从.处 分割字符串
            string[] hour_decima = decimaTime.Split('.');
            //小时 就是整数 小数点之前的
            string hour = hour_decima[0];
            //取出小数
            string decima = hour_decima[1];
            //判断分钟这个字符串是否为空
            if (string.IsNullOrWhiteSpace(decima))
            {
                //如果为空将分钟字符串赋值
                decima = "00";
            }
            else
            {
                //如果不为空 就进行数据的相关处理
                //首先把字符串变为浮点型
                //然后乘以60 把它变为分钟
                       decima = (double.Parse("0." + decima) * 60 / 100).ToString("F8") +"00";
                       // Substring(2,2) takes the two digits after "0.". A fraction of .9999 gives
                       // 0.59994, which becomes "59", so the seconds stay within 00 to 59.
                       decima = decima.Substring(2,2);
            }
            //然后把小时和分钟用：进行拼接
            time = hour + ":" + decima;
        }
        else
        {
            time = decimaTime + ":00";
        }
        return time;
    }

   
}
