/*
 * Checks what the player meets before and at the start of a run: the saved values on the start
 * screen, the four upgrade tabs, the start sequence with its timed fades and invulnerability, and
 * steering by joystick, walls and tilt. Relaunch keeps PlayerPrefs, which Job01 uses to check both
 * the play counter and the values shown. The steering test stops the level's coroutines so that no
 * monsters are spawned while it measures movement.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1 to 4: the start screen, the upgrade tabs, starting a run, steering.
public class StartTests : Launch
{
    [Fact]
    public void Job01_StartScreen()
    {
        // A first launch counts one play and grants 5 vitality.
        Assert.Equal(1, PlayerPrefs.GetInt("游戏次数"));
        Assert.Equal(5, PlayerPrefs.GetInt("体力"));
        Assert.Equal("0", Text("CoinText"));
        Assert.Equal("5", Text("VitalityText"));
        Assert.Equal("0", Text("TopKillText"));
        Assert.Null(Find("FightUI"));
        Assert.Null(Find("GameOverUI"));
        Assert.Null(Find("SettlementUI"));

        PlayerPrefs.SetInt("金币", 250);
        PlayerPrefs.SetInt("体力", 3);
        PlayerPrefs.SetInt("击杀", 12);
        // Relaunch keeps PlayerPrefs, so the counter reaches 2 and the stored values show on
        // screen.
        Relaunch();
        Assert.Equal(2, PlayerPrefs.GetInt("游戏次数"));
        Assert.Equal("250", Text("CoinText"));
        Assert.Equal("3", Text("VitalityText"));
        Assert.Equal("12", Text("TopKillText"));
        NoErrors();
    }

    [Fact]
    public void Job02_UpgradeTabs()
    {
        string[] tabs = { "Player", "Skill", "Hero", "Money" };
        foreach (string tab in tabs)
        {
            Click(tab + "Button");
            foreach (string other in tabs)
            {
                // The chosen tab uses its "_b" sprite and every other tab uses "_a"; only the
                // chosen tab's panel exists.
                Assert.Equal(other.ToLower() + (other == tab ? "_b" : "_a"), Picture(other + "Button").sprite.name);
                Assert.Equal(other == tab, Find(other + "Panel") != null);
            }
        }
        // Each of the four tab clicks plays button01 exactly once.
        Assert.Equal(4, Host.PlayedClips.Count(c => c == "button01"));

        Click("HeroButton");
        // Clicking the open tab again leaves it open instead of closing it.
        Click("HeroButton");
        Assert.Equal(new[] { "Hero" }, tabs.Where(t => Find(t + "Panel") != null));
        NoErrors();
    }

    [Fact]
    public void Job03_StartARun()
    {
        float buttonsY = Find("AllButton").transform.position.y;
        Click("StartButton");
        Assert.Equal(3.5f, CameraSize);
        Assert.NotNull(Find("FightUI"));
        Assert.Equal(Player.position, Find("HeroForPlayer(Clone)").transform.position);

        Wait(0.5);
        // Within 0.5 s the buttons slide more than 50 units down and the logo fades below 0.7
        // alpha.
        Assert.True(Find("AllButton").transform.position.y < buttonsY - 50);
        Assert.True(Picture("Logo").color.a < 0.7f);
        ColorUtility.TryParseHtmlString("#FFD100", out Color yellow);
        Assert.Equal(yellow, Player.GetComponent<SpriteRenderer>().color);
        // During the start invulnerability the player is yellow, a WudiChong follows it, and its
        // hit collider is off.
        Assert.Contains(Host.Roots, r => r.name == "WudiChong(Clone)" && r.GetComponent<followTarget_skill06>().target == Player);
        Assert.False(Find("PlayerHit").GetComponent<CircleCollider2D>().enabled);
        Assert.Equal("", Text("LevelText"));

        Wait(0.4);
        // By 0.9 s the start UI is gone and the level reads 1 with an empty bar.
        Assert.Null(Find("StartUI"));
        Assert.Equal("1", Text("LevelText"));
        Assert.Equal(0f, Picture("ExpBar").fillAmount);

        Wait(3);
        Assert.NotEmpty(Monsters);
        Assert.All(Monsters, m => Assert.Equal("NewMonster01(Clone)", m.name));
        Assert.True(CameraSize >= 8.5f);
        NoErrors();
    }

    [Fact]
    public void Job04_Steer()
    {
        StartRun();
        Level.StopAllCoroutines();
        Player.position = Vector3.zero;
        GameObject stick = Find("JoyStick");
        Host.Press(stick, new Vector2(540, 400));
        // An offset of (60, 80) pixels, 100 long, reads as h 0.6 and v 0.8.
        Host.Drag(stick, new Vector2(600, 480));
        Assert.Equal(0.6f, JoyStick.h, 3);
        Assert.Equal(0.8f, JoyStick.v, 3);
        Wait(0.5);
        // -36.87 is -atan(0.6 / 0.8) in degrees. The player's z rotation is the same angle as 360
        // − 36.87 = 323.13.
        Assert.Equal(-36.87f, JoyStick.angle, 1);
        Assert.Equal(323.13f, Player.rotation.eulerAngles.z, 1);
        Assert.InRange(Player.position.x, 0.9f, 1.3f);
        Assert.InRange(Player.position.y, 1.3f, 1.7f);
        Assert.Equal(Player.position, Find("HeroForPlayer(Clone)").transform.position);
        Assert.True(Vector2.Distance(Player.position, Camera.main.transform.position) < 0.1f);

        // The knob stays within maxDis; a finger on the background draws the stick after it.
        Host.Drag(stick, new Vector2(540, 900));
        // A drag of 500 pixels straight up is clamped, so the input vector keeps length 1.
        Assert.Equal(1f, new Vector2(JoyStick.h, JoyStick.v).magnitude, 3);
        Host.Drag(Find("JoyBack"), new Vector2(900, 400));
        Wait(0.2);
        // Dragging the background to x 900 pulls the stick along behind the finger, to somewhere
        // between 600 and 700.
        Assert.InRange(stick.transform.position.x, 600f, 700f);
        Host.Drag(stick, (Vector2)stick.transform.position + new Vector2(0, 60));
        Wait(0.05);
        Host.Release(stick, (Vector2)stick.transform.position);
        // Releasing zeroes both axes and hides the knob.
        Assert.Equal(0f, JoyStick.h);
        Assert.Equal(0f, JoyStick.v);
        Assert.Equal(0f, Picture("JoyStick").color.a);

        // Heading up into the top air wall, the player turns back toward the middle.
        Player.position = new Vector3(0, Scene.Arena - 1.5f);
        Wait(1);
        Assert.Equal(180f, Player.rotation.eulerAngles.z, 1);
        Assert.True(Player.position.y < Scene.Arena - 1.5f);

        Click("TiltButton");
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Vector3 before = Player.position;
        Wait(0.5);
        // A tilt of 0.5 for 0.5 s moves the player 2.5 in x: 10 units per second per unit of
        // acceleration, with y unchanged.
        Assert.Equal(before.x + 2.5f, Player.position.x, 1);
        Assert.Equal(before.y, Player.position.y, 3);
        NoErrors();
    }
}
