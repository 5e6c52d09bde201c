/*
 * Covers several small features without a shared fixture: each test either starts a run with
 * QuietRun or works on the start screen as launched. Frames turns a frame count into simulated
 * seconds for checks that depend on frame-based cooldowns. The other tests drive UI objects
 * through Click, Press, Drag, Release and SendMessage, then check static game values, text and
 * sprites, or the lines written to Log by the analytics calls.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 15 to 19: the attack speed button, the skill points panel, the wall card, analytics, sounds and small parts.
public class SmallPartsTests : Launch
{
    static void Frames(int frames)
    {
        // Converts frames to seconds with Host.FrameTime, so 1100 frames is 1100 × FrameTime
        // seconds of simulated time.
        Wait(frames * Host.FrameTime);
    }

    [Fact]
    public void Job15_AttackSpeedButton()
    {
        QuietRun();
        // Turning the boost on halves the shot interval from 0.5 to 0.25 and raises the bullet
        // speed from 10 to 15.
        Click("AttackSpeedButton");
        Assert.Equal(0.25f, everSkillS.playershootSpeed);
        Assert.Equal(15f, everSkillS.playerbulletSpeed);
        Frames(1100);
        // Half filled after 1100 frames, which fits a cooldown of about 2200 frames. A click
        // during the cooldown changes nothing.
        Assert.Equal(0.5f, Picture("AttackSpeedButton").fillAmount, 2);
        Click("AttackSpeedButton");
        Assert.Equal(0.25f, everSkillS.playershootSpeed);
        Frames(900);
        // The boost ends by frame 2000, restoring 0.5 and 10. Frame 2201 completes the fill, and
        // the button works again.
        Assert.Equal(0.5f, everSkillS.playershootSpeed);
        Assert.Equal(10f, everSkillS.playerbulletSpeed);
        Frames(201);
        Assert.Equal(1f, Picture("AttackSpeedButton").fillAmount);
        Click("AttackSpeedButton");
        Assert.Equal(0.25f, everSkillS.playershootSpeed);
    }

    [Fact]
    public void Job16_SkillPointsPanel()
    {
        QuietRun();
        // The panel starts below the screen, and levelupUI raises it by 170 to 200 units within
        // 1.2 s.
        float down = Find("SkillPointPanel").transform.position.y;
        Find("SkillPointPanel").SendMessage("levelupUI");
        Wait(1.2);
        float up = Find("SkillPointPanel").transform.position.y;
        Assert.InRange(up - down, 170f, 200f);
        Assert.True(down < 0 && up > 0, "below the screen, then on it");
        Assert.Equal("技能点：3 点", Text("SkillPointText"));
        Click("SkillPoint1");
        Assert.Equal("技能点：2 点", Text("SkillPointText"));
        // Each click spends one point. The panel stays up while points remain and only slides back
        // down after the third click.
        Click("SkillPoint2");
        Wait(1.2);
        Assert.Equal(up, Find("SkillPointPanel").transform.position.y);

        Click("SkillPoint3");
        Assert.Equal("技能点：0 点", Text("SkillPointText"));
        Wait(1.2);
        // Compared at zero decimals because the panel animates back down and may not land exactly
        // on its start height.
        Assert.Equal(down, Find("SkillPointPanel").transform.position.y, 0);
    }

    [Fact]
    public void Job17_WallCard()
    {
        QuietRun();
        Wait(2);
        GameObject card = Find("WallCard");
        // Pressing puts the first wall at the origin. It turns red while it is dragged and goes
        // back to white when released.
        Host.Press(card, new Vector2(540, 960));
        Transform wall = Find("Allwalls").transform.GetChild(0);
        Assert.Equal(Vector3.zero, wall.position);
        Host.Drag(card, new Vector2(740, 960));
        Assert.Equal(new Vector3(1, 0, 0), wall.position);
        Assert.Equal(Color.red, wall.GetComponent<SpriteRenderer>().color);
        Host.Release(card, new Vector2(740, 1080));
        Assert.Equal(new Vector3(1, 1, 0), wall.position);
        Assert.Equal(Color.white, wall.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Job18_Analytics()
    {
        // On the default platform no BB_3001 event is logged, and exactly these three GUI buttons
        // are drawn.
        Assert.DoesNotContain("BB_3001", Log);
        Assert.Equal(new[] { "AnalyticsEntry", "Push", "Social" }, Host.GuiButtons);

        // The platform variable is read at launch, so Relaunch is needed before the Umeng lines
        // appear in the log.
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        Relaunch();
        Assert.Contains("Umeng: Start YOUR_UMENG_APP_KEY Android", Log);
        Assert.Contains("Umeng: SetLogEnabled True", Log);
        Assert.Contains("Umeng: ProfileSignIn Hello YouMeng", Log);
        Assert.Contains("Umeng: Event BB_3001 黄=0,蓝=0,紫=0,红=0,绿=0", Log);

        QuietRun();
        PlayerHP._playerHP.wudi = false;
        SpawnMonster("NewMonster01", 5, 5).GetComponent<MonHP>().ImGOtoDead();
        // Each hit equal to playerhp ends the run. The two continue buttons come in between, and
        // after 3.1 s HB_2001 and HB_2002 must each be logged with 1.
        Find("PlayerHit").SendMessage("hitPlayer", eventhings.playerhp);
        Click("CoinButton");
        PlayerPrefs.SetInt("体力", 5);
        Click("TiliButton");
        Find("PlayerHit").SendMessage("hitPlayer", eventhings.playerhp);
        Wait(3.1);
        Assert.Contains("Umeng: Event HB_2001 1", Log);
        Assert.Contains("Umeng: Event HB_2002 1", Log);
        Click("EndGameButton");
        Assert.Contains("Umeng: Event ZD_1001 1", Log);
        Assert.Contains("Umeng: Event ZD_1002 1", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("最大复活"));

        Host.Broadcast("OnApplicationPause", true);
        Host.Broadcast("OnApplicationPause", false);
        Host.Broadcast("OnApplicationQuit");
        // Carriage returns are stripped so that the three closing lines, in pause, resume, quit
        // order, compare the same on any line ending.
        Assert.EndsWith("Umeng: onPause\nUmeng: onResume\nUmeng: onKillProcess\n", Log.Replace("\r", ""));
    }

    [Fact]
    public void Job19_SoundsAndSmallParts()
    {
        // Runs on the start screen without QuietRun, so button02 is the only clip played so far.
        Find("AudioController").SendMessage("Button02Mp3Play");
        Assert.Equal(new[] { "button02" }, Host.PlayedClips);

        Picture("Logo").color = new Color(1, 1, 1, 0.2f);
        Find("StartUI").SendMessage("theEixtbutton");
        Assert.Equal(1f, Picture("Logo").color.a);

        Find("BuffController").SendMessage("shuaBUFFVoid");
        Vector3 at = Host.Roots.First(r => r.name == "BuffPickup(Clone)").transform.position;
        // shuaBUFFVoid must spawn its pickup exactly on one of the BuffController's child sprite
        // positions.
        Assert.Contains(Find("BuffController").GetComponentsInChildren<SpriteRenderer>(), p => Vector2.Distance(p.transform.position, at) < 0.001f);

        Transform text = Spawn("LevelUpText", 0, 0).transform;
        float y = text.position.y;
        Wait(1);
        // LevelUpText rises 60 units in 1 s and is destroyed before 2.9 s.
        Assert.Equal(y + 60, text.position.y, 0);
        Wait(1.9);
        Assert.True(text == null);

        GameObject lizhi = Spawn("Lizhi", 1, 1);
        Wait(0.9);
        Assert.True(lizhi != null);
        // Lizhi lives between 0.9 and 1.1 s.
        Wait(0.2);
        Assert.True(lizhi == null);

        GameObject ice = Spawn("ShootICE", -3, 0);
        Wait(0.1);
        Assert.Equal(eventhings.MinSeekEnemy, ice.GetComponent<CircleCollider2D>().radius);

        QuietRun();
        Spawn("MakeMons01", 3, 3);
        Wait(0.1);
        Assert.Equal(0, Count("MakeMons01(Clone)"));
        // MakeMons01 at x 3 removes itself and leaves three monsters 1.5 apart: x 1.5, 3 and 4.5.
        Assert.Equal(new[] { 1.5f, 3f, 4.5f }, Monsters.Select(m => m.transform.position.x).OrderBy(x => x));
        PlayerHP._playerHP.wudi = false;
        Find("PlayerHit").SendMessage("hitPlayer", 1);
        Assert.Equal(eventhings.playerhp - 1, PlayerHP._playerHP.myNowMeHP);
        // A hit of 1 costs exactly 1 HP. A hit of 5 ends the run, opening GameOverUI and centring
        // BackCamera on the player at z -10.
        Find("PlayerHit").SendMessage("hitPlayer", 5);
        Assert.NotNull(Find("GameOverUI"));
        Assert.Equal(new Vector3(Player.position.x, Player.position.y, -10), Find("BackCamera").transform.position);
    }
}
