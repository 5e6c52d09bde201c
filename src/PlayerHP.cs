/*
 * Holds the player's current health, starting from eventhings.playerhp, and subtracts damage from
 * hitPlayer calls or one point per Monster-tagged trigger, opening the game-over panel at zero or
 * below. While wudi is set no damage is taken; after a trigger death it stays set for two seconds.
 */
using UnityEngine;

public class PlayerHP : MonoBehaviour
{
    //关卡再建变为可获取
    internal int myNowMeHP;
    //看看保护时间
    internal bool wudi;
    public static PlayerHP _playerHP;
    private void Awake()
    {
        if (_playerHP == null)
        {
            _playerHP = this;
        }
        else
        {
            Destroy(this);
        }
        myNowMeHP = eventhings.playerhp;

    }

    /// <summary>主角接收碰撞伤害，变量是损失血量</summary>
    public void hitPlayer(int hp)
    {
        if (!wudi)
            myNowMeHP -= hp;
        if (myNowMeHP <= 0)
        {
            UIGameOver._UIGameOver.uiGameOver();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!wudi & collision.gameObject.tag == "Monster")
        {
            myNowMeHP--;
        }
        //玩家没有血了结束游戏，调用游戏失败界面
        if (!wudi & myNowMeHP <= 0)
        {
            // uiGameOver slows time to 0.01 for its countdown; wudi below keeps this block to once a death.
            UIGameOver._UIGameOver.uiGameOver();
            wudi = true;
            // Invoke counts scaled time, so these two seconds run on the slowed clock.
            Invoke("deadwudi", 2);
            myNowMeHP = 0;
        }

    }
    private void deadwudi()
    {
        wudi = false;
    }
}
