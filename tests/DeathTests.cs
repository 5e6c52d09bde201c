/*
 * Runs the game through player death, revive and stamina scenarios using the helpers inherited
 * from Launch. Die kills the player in one hit, and the tests then read the game-over and results
 * texts, Time.timeScale and the saved 体力, 金币 and 击杀 values. Closed writes prefs as if the game had
 * been shut some minutes earlier and then relaunches, so the stamina tests check the catch-up done
 * at start-up. Steps inside a test depend on their order: each Wait moves the game's clock, and
 * later assertions count on what earlier steps left on the field and in the prefs.
 */
using System;
using UnityEngine;
using Xunit;

// Jobs 12 and 13: death, revive, results and return; stamina. Then the revive price, the refusals and the
// offline catch-up of stamina.
public class DeathTests : Launch
{
    /// <summary>
    /// The damage equals the player's current HP, so one hit brings it to zero whatever HP the run
    /// began with.
    /// </summary>
    static void Die()
    {
        Find("PlayerHit").SendMessage("hitPlayer", PlayerHP._playerHP.myNowMeHP);
    }

    [Fact]
    public void Job12_DeathAndRevive()
    {
        QuietRun();
        // QuietRun left the player immune through wudi, so it is turned off before the player can
        // take damage.
        PlayerHP._playerHP.wudi = false;
        eventhings.dropCoin01 = 0;
        Wait(3);
        // The killed monster and the coin placed next to the player feed the results checked later
        // (NowKill 1, LevelCoin1 1, 金币 1), and the second monster's touch costs one HP.
        SpawnMonster("NewMonster01", 0, 0.5f).GetComponent<MonHP>().ImGOtoDead();
        Spawn("Coin", 0, 0.5f, eventhings.AllotherS_GameObject);
        SpawnMonster("NewMonster01", 0, 0.5f);
        Wait(0.3);
        Assert.Equal(eventhings.playerhp - 1, PlayerHP._playerHP.myNowMeHP);

        Die();
        Assert.NotNull(Find("GameOverUI"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.Equal("3s", Text("Countdown"));
        Assert.Equal("100", Text("ResCoin1"));
        // A monster that touches the dead player does not stop the countdown.
        SpawnMonster("NewMonster01", Player.position.x, Player.position.y);
        // Starting from 3s, waiting 2.1 s leaves the countdown at 1s even though timeScale is at
        // 0.01.
        Wait(2.1);
        Assert.Equal("1s", Text("Countdown"));

        // The TiliButton revive takes one point from 体力 (4 left), restores full HP and leaves the
        // PlayerHit collider off, so the test waits 3.1 s before the next monsters reach the
        // player.
        Click("TiliButton");
        Assert.Null(Find("GameOverUI"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(4, PlayerPrefs.GetInt("体力"));
        Assert.Equal(eventhings.playerhp, PlayerHP._playerHP.myNowMeHP);
        Assert.False(Find("PlayerHit").GetComponent<CircleCollider2D>().enabled);

        // Several monsters on the player as it dies: the countdown still runs to the results screen.
        Wait(3.1);
        // This spawns playerhp + 1 monsters on the player, more hits than its HP can take.
        for (int i = 0; i <= eventhings.playerhp; i++)
            SpawnMonster("NewMonster01", Player.position.x, Player.position.y);
        Wait(0.1);
        Assert.NotNull(Find("GameOverUI"));
        // The countdown reads 2s at 1.2 s after death, and 2 s later the results have replaced
        // GameOverUI, with time stopped at 0.
        Wait(1.1);
        Assert.Equal("2s", Text("Countdown"));
        Wait(2);
        Assert.Null(Find("GameOverUI"));
        Assert.Equal("1", Text("NowKill"));
        // TopKill shows the best before this run, 0, while 击杀 has already saved this run's 1.
        Assert.Equal("0", Text("TopKill"));
        Assert.Equal("1", Text("LevelCoin1"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("金币"));
        Assert.Equal(1, PlayerPrefs.GetInt("击杀"));

        Click("EndGameButton");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("FightUI"));
        Assert.NotNull(Find("StartUI"));
        Assert.Equal("1", Text("CoinText"));
        Assert.Equal("4", Text("VitalityText"));
        Assert.Equal("1", Text("TopKillText"));
        Assert.Equal(eventhings.playerhp, PlayerHP._playerHP.myNowMeHP);
        // The field is checked 0.1 s after returning, so that the clearing done on the way back
        // has taken effect.
        Wait(0.1);
        Assert.Empty(Monsters);
        Assert.Null(Find("HeroForPlayer(Clone)"));
        Assert.Equal(0, Find("AllotherS").transform.childCount);
        Assert.Equal(Vector3.zero, Player.position);
        Assert.Equal(0f, Player.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Picture("Logo").color.a);
        Assert.Equal(Find("UIPosition").transform.position, Find("AllButton").transform.position);

        StartRun();
        Assert.Equal("1", Text("LevelText"));
        Assert.Equal("0", Text("KillCount"));
        Assert.NotNull(Find("HeroForPlayer(Clone)"));
        NoErrors();
    }

    [Fact]
    public void RevivePriceStepsAndRefusals()
    {
        QuietRun();
        PlayerHP._playerHP.wudi = false;
        PlayerPrefs.SetInt("体力", 0);
        // With 体力 at 0, TiliButton only shows NoTili, and the coin revive then fails too because
        // no coins were saved; NoCoin replaces NoTili and is gone within 0.4 s.
        Die();
        Click("TiliButton");
        Assert.NotNull(Find("NoTili"));
        Assert.NotNull(Find("GameOverUI"));
        Click("CoinButton");
        Assert.NotNull(Find("NoCoin"));
        Assert.Null(Find("NoTili"));
        Wait(0.4);
        Assert.Null(Find("NoCoin"));

        PlayerPrefs.SetInt("金币", 1000);
        // ResCoin2 is read before each paid revive: 100, 100, 200, 200 and 300, rising by 100
        // every second revive, 900 in all, which leaves 100 of the 1000.
        var prices = new int[5];
        for (int i = 0; i < 5; i++)
        {
            Die();
            prices[i] = int.Parse(Text("ResCoin2"));
            Click("CoinButton");
            Assert.Null(Find("GameOverUI"));
        }
        Assert.Equal(new[] { 100, 100, 200, 200, 300 }, prices);
        Assert.Equal(1000 - 900, PlayerPrefs.GetInt("金币"));

        // Coins equal to the price pay for the revive.
        Die();
        PlayerPrefs.SetInt("金币", 300);
        Click("CoinButton");
        Assert.Null(Find("GameOverUI"));
        Assert.Equal(0, PlayerPrefs.GetInt("金币"));
    }

    /// <summary>
    /// The extra half second puts the elapsed time just past the whole minutes given, so a point
    /// falling exactly at the end is already due.
    /// </summary>
    static void Closed(int stamina, float countdown, double minutesAgo)
    {
        PlayerPrefs.SetInt("体力", stamina);
        PlayerPrefs.SetFloat("退出时倒计时", countdown);
        PlayerPrefs.SetString("lastTime", DateTime.Now.AddMinutes(-minutesAgo).AddSeconds(-0.5).ToString());
        Relaunch();
    }

    [Fact]
    public void Job13_Stamina()
    {
        Wait(0.6);
        Assert.Equal("5   已满", Text("VitalityTimeText"));

        // Closed for 17 minutes with 2 points and 4 minutes to the next: points at 4 and 14, 7 minutes to go.
        Closed(2, 4, 17);
        Assert.Equal("4", Text("VitalityText"));
        Wait(0.6);
        // Seven minutes less the half second and the 0.6 s waited reads as 6:5 followed by the
        // seconds.
        Assert.StartsWith("4  6:5", Text("VitalityTimeText"));

        // A countdown that runs out gives a point and starts the next.
        Closed(3, 0.03f, 0);
        // Polls for up to 3 s, in 0.1 s steps, until the short countdown adds its point.
        for (int i = 0; i < 30 && PlayerPrefs.GetInt("体力") == 3; i++)
            Wait(0.1);
        Assert.Equal(4, PlayerPrefs.GetInt("体力"));
        Assert.Equal("4   增加", Text("VitalityTimeText"));
        Wait(1);
        // One second after the point, the next countdown shows a full 10:00, the same 10-minute
        // step that places the points at 4 and 14 in the 17-minute case.
        Assert.Equal("4  10:00", Text("VitalityTimeText"));
        Wait(1);
        Assert.StartsWith("4  9:5", Text("VitalityTimeText"));
    }

    [Fact]
    public void OfflineTimeCatchesUpStamina()
    {
        // 24 minutes pass points at 4, 14 and 24, which takes 2 up to 5.
        Closed(2, 4, 24);
        Assert.Equal(5, PlayerPrefs.GetInt("体力"));

        // 3 minutes falls short of the first point at 4, so the count stays 1 with about 1 (4 − 3)
        // left, checked to within 1.
        Closed(1, 4, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("体力"));
        Assert.Equal(1, TssSystem.waitTimeToVitality, 1);

        // A saved count of 7 comes back as 5 after an hour offline.
        Closed(7, 4, 60);
        Assert.Equal(5, PlayerPrefs.GetInt("体力"));
    }
}
