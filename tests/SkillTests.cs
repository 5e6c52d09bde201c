/*
 * Checks the six skill pickups, coin drops and collection, the three states of a charge, and the
 * counters that track pickups on the field. TakeBuff forces a chosen skill onto a pickup that
 * survives its first frame and checks that the player takes it between 1.4 and 1.6 s. Monster
 * makes stationary targets at fixed distances. The tests read the effects of each skill through
 * static state such as shoot.skillcanshoot, PlayerHP wudi and eventhings.PlayerAllSpeed, and they
 * time their waits around each effect's duration.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 10 and 11: skill pickups, coins; then the charge states of move and the count of pickups on the field.
public class SkillTests : Launch
{
    /// <summary>
    /// PlayerPrefs keys, used as they stand, that Job10 sets to 1 before the run starts.
    /// </summary>
    static readonly string[] unlocks = { "冰冻", "风球", "射击", "黑洞", "冲锋" };

    // A pickup that survives its birth rolls, given the skill, taken by the Getbuff collider at 1.5 s.
    static void TakeBuff(int skill)
    {
        thisBuff buff = null;
        // A fresh pickup can remove itself during its first frame, so it is spawned again until
        // one is still there after Host.Frame.
        while (buff == null)
        {
            buff = Spawn("BuffPickup", Player.position.x, Player.position.y + 0.5f, eventhings.AllotherS_GameObject).GetComponent<thisBuff>();
            Host.Frame();
        }
        // Overwriting myID after birth selects the skill, whatever the pickup rolled for itself.
        buff.myID = skill;
        // The two checks bracket the pickup time: the pickup is still present at 1.4 s and gone by
        // 1.6 s.
        Wait(1.4);
        Assert.True(buff != null);
        Wait(0.2);
        Assert.True(buff == null);
    }

    static MonHP Monster(float x, float y)
    {
        MonHP m = SpawnMonster("NewMonster02", x, y).GetComponent<MonHP>();
        m.GetComponent<MonsterMove>().enabled = false;
        return m;
    }

    [Fact]
    public void Job10_SkillPickups()
    {
        QuietRun(keepHero: true);
        foreach (string flag in unlocks)
            PlayerPrefs.SetInt(flag, 1);
        Wait(2);

        TakeBuff(1);
        Assert.True(shoot.skillcanshoot);
        Wait(0.3);
        // At least three SkillShot clones must exist 0.3 s after skill 1 turns on.
        Assert.True(Count("SkillShot(Clone)") >= 3);
        Wait(3.5);
        // Running buff 1 a second time restarts its timer. The flag is still on 3 s after this
        // call and off 5.1 s after it, so it lasts about 5 s from the most recent run.
        buffController._buffController.runBuff(1, Player);
        Wait(3);
        Assert.True(shoot.skillcanshoot);
        Wait(2.1);
        Assert.False(shoot.skillcanshoot);

        foreach (int skill in new[] { 2, 4 })
        {
            // near sits about 2.1 units away and far about 8.5. Skills 2 and 4 must kill the first
            // and leave the second alive within 0.2 s.
            MonHP near = Monster(1.5f, 1.5f), far = Monster(6, -6);
            TakeBuff(skill);
            Wait(0.2);
            Assert.True(near.myHP == 0 && far.myHP > 0, "skill " + skill);
            Wait(2);
            Assert.Equal(0, Count("FireAndIce(Clone)"));
        }

        int kills = UIshowCoinKill._uIshow.monsterKills;
        MonHP pulled = Monster(2.5f, 0);
        // Reset first so that the assertion proves skill 3 itself turns invulnerability on.
        PlayerHP._playerHP.wudi = false;
        TakeBuff(3);
        Assert.True(PlayerHP._playerHP.wudi);
        Assert.True(FightCamera._fightCamera.goRotation);
        Wait(0.6);
        // A monster 2.5 units away is pulled in and killed within 0.6 s, and the kill counts
        // toward monsterKills.
        Assert.True(pulled == null);
        Assert.Equal(kills + 1, UIshowCoinKill._uIshow.monsterKills);
        Wait(3);
        Assert.False(PlayerHP._playerHP.wudi);
        // When the black hole ends, the camera rotation goes back to identity and invulnerability
        // turns off.
        Assert.Equal(Quaternion.identity, Camera.main.transform.rotation);
        Assert.Equal(0, Count("BlackHole(Clone)"));

        MonHP inPath = Monster(0, 3);
        // With identity rotation the tornado is expected to head along +y, into the monster at (0,
        // 3).
        Find("HeroForPlayer(Clone)").transform.rotation = Quaternion.identity;
        TakeBuff(5);
        Wait(1);
        Assert.True(inPath.myHP <= inPath.MaxmyHP - everSkillS.tornadoAttPoint);
        Wait(1.5);
        Assert.Equal(0, Count("Tornado(Clone)"));
        // After about 2.5 s the tornado is gone and has left exactly one TornadoBlast.
        Assert.Equal(1, Count("TornadoBlast(Clone)"));

        // The hero is spawned before skill 6 so that the charge can attach a followTarget_skill06
        // to it.
        Transform hero = Spawn("Hero", 0, -1, eventhings.AllotherS_GameObject).transform;
        Wait(0.1);
        TakeBuff(6);
        Assert.Equal(everSkillS.chargeSpeed, eventhings.PlayerAllSpeed);
        Assert.True(Find("PlayerAttack").GetComponent<CircleCollider2D>().enabled);
        Assert.NotNull(hero.GetComponentInChildren<followTarget_skill06>());
        // A monster spawned on the player meets the enabled PlayerAttack collider and must lose at
        // least tornadoAttPoint HP.
        MonHP rammed = Monster(Player.position.x, Player.position.y);
        Wait(0.1);
        Assert.True(rammed.myHP <= rammed.MaxmyHP - everSkillS.tornadoAttPoint);
        Wait(2);
        Assert.Equal(1f, eventhings.PlayerAllSpeed);
        NoErrors();
    }

    [Fact]
    public void Job11_Coins()
    {
        QuietRun();
        // With dropCoin02 at 100, the kill is expected to leave a coin as the first child of
        // AllotherS.
        eventhings.dropCoin02 = 100;
        Monster(5, 0).ImGOtoDead();
        Transform coin = Find("AllotherS").transform.GetChild(0);
        Vector3 dropped = coin.position;
        Wait(0.5);
        Vector3 stopped = coin.position;
        // The coin slides more than 0.3 units in its first 0.5 s, then stays still. The count
        // stays 0 until the player reaches it.
        Assert.True(Vector2.Distance(dropped, stopped) > 0.3f);
        Wait(0.5);
        Assert.Equal(stopped, coin.position);
        Assert.Equal("0", Text("CoinCount"));

        Player.position = stopped;
        Wait(0.1);
        Assert.True(coin == null);
        Assert.Equal("1", Text("CoinCount"));

        Player.position = Vector3.zero;
        foreach (var at in new[] { new Vector2(8, 0), new Vector2(-6, 6), new Vector2(0, -9) })
            Spawn("Coin", at.x, at.y, eventhings.AllotherS_GameObject);
        Wait(0.5);
        // StartToGet widens the CoinGet radius to 20, which collects the three coins up to 9 units
        // away: 1 + 3 = 4. One second later the radius is back to 1.5.
        Find("CoinGet").SendMessage("StartToGet");
        Wait(0.1);
        Assert.Equal("4", Text("CoinCount"));
        Assert.Equal(20f, Find("CoinGet").GetComponent<CircleCollider2D>().radius);
        Wait(1);
        Assert.Equal(1.5f, Find("CoinGet").GetComponent<CircleCollider2D>().radius);
        NoErrors();
    }

    [Fact]
    public void ChargeGoesThroughItsThreeStates()
    {
        QuietRun();
        CircleCollider2D hit = Find("PlayerHit").GetComponent<CircleCollider2D>();
        CircleCollider2D attack = Find("PlayerAttack").GetComponent<CircleCollider2D>();
        // The invulnerability at the start of a run ends within 3 s, when the hit collider comes
        // back on.
        Wait(3);
        Assert.True(hit.enabled);

        Player.SendMessage("Nowcharge");
        Assert.Equal(everSkillS.chargeSpeed, eventhings.PlayerAllSpeed);
        Assert.True(attack.enabled && !hit.enabled);
        Wait(1.5);
        // A second Nowcharge in the middle of a charge restarts it. Speed is still chargeSpeed 1.5
        // s after this call and back to 1 at 2.1 s. After that, both colliders stay off during a
        // cooldown.
        Player.SendMessage("Nowcharge");
        Wait(1.5);
        Assert.Equal(everSkillS.chargeSpeed, eventhings.PlayerAllSpeed);
        Wait(0.6);
        Assert.Equal(1f, eventhings.PlayerAllSpeed);
        Assert.True(!attack.enabled && !hit.enabled);

        Player.SendMessage("Nowcharge");
        Assert.Equal(everSkillS.chargeSpeed, eventhings.PlayerAllSpeed);
        Assert.True(attack.enabled);
        // A fresh charge ends within 2.1 s. The hit collider returns, and the attack collider goes
        // off, about 1.1 s later.
        Wait(2.1);
        Assert.Equal(1f, eventhings.PlayerAllSpeed);
        Wait(1.1);
        Assert.True(hit.enabled && !attack.enabled);

        // Invincibility ends a hero's charge and the player's cooldown: they stay safe to its end and leave no effect.
        followPlayer hero = Spawn("Hero", 0, -1, eventhings.AllotherS_GameObject).GetComponent<followPlayer>();
        CircleCollider2D heroHit = hero.myhitMon.GetComponent<CircleCollider2D>();
        Wait(0.1);
        Player.SendMessage("Nowcharge");
        hero.SendMessage("Nowcharge");
        Wait(1);
        hero.SendMessage("NowInvincible");
        Wait(1.5);
        Player.SendMessage("NowInvincible");
        Wait(1);
        // Both colliders stay off during invulnerability, come back 2.2 s later, and leave no
        // WudiChong behind.
        Assert.False(hit.enabled || heroHit.enabled);
        Wait(2.2);
        Assert.True(hit.enabled && heroHit.enabled);
        Assert.Equal(0, Count("WudiChong(Clone)"));
    }

    [Fact]
    public void PickupCountStaysBalanced()
    {
        QuietRun();
        // Twelve pickups go along y 4 at x -4, -2, 0 and 2, repeating. Some remove themselves at
        // birth, so at least one and at most eleven survive.
        var pickups = Enumerable.Range(0, 12).Select(i => Spawn("BuffPickup", -4 + i % 4 * 2, 4, eventhings.AllotherS_GameObject)).ToList();
        Spawn("HeroPickup", -4, -4, eventhings.AllotherS_GameObject);
        Host.Frame();
        int alive = pickups.Count(p => p != null);
        Assert.InRange(alive, 1, 11);
        // allbuffS must count only the pickups that survived, so a pickup that dies at birth must
        // not stay in the count.
        Assert.Equal(alive, Level.allbuffS);
        Wait(1);
        Assert.Equal(1, Level.nowMaxheroBuff);
        // Once buffdestroyTime has passed, every pickup has expired and both counters are back to
        // 0.
        Wait(eventhings.buffdestroyTime);
        Assert.Equal(0, Level.allbuffS);
        Assert.Equal(0, Level.nowMaxheroBuff);
    }
}
