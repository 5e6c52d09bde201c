/*
 * Drives the hero's shooting and the chain of following heroes through the inherited Launch
 * helpers: each test starts a run, spawns monsters or heroes, advances simulated time with Wait
 * and then reads the game's static fields and scene objects. Gun resolves the player's hero by
 * name on every read, so the hero has to stay alive, which is why both shooting tests pass
 * keepHero: true. Target makes a stationary victim and only returns once it has taken damage or
 * about 3 s have passed. The chain tests check the spacing, the camera size and how the followers
 * relink when a hero dies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 6 and 9: shooting with the five guns, the hero chain; then the chain closing up.
public class ShootingTests : Launch
{
    /// <summary>
    /// Looked up by name on each access instead of being stored, so every read sees whichever hero
    /// clone currently exists.
    /// </summary>
    static shoot Gun { get { return Find("HeroForPlayer(Clone)").GetComponent<shoot>(); } }

    // Puts a monster in front of the player's hero and waits for its first hit.
    static MonHP Target(float y = 4)
    {
        MonHP target = SpawnMonster("NewMonster02", 0, y).GetComponent<MonHP>();
        // Movement is switched off so the monster stays on the line of fire instead of walking
        // into the player.
        target.GetComponent<MonsterMove>().enabled = false;
        // Polls at most 60 times at 0.05 s, so it gives up after about 3 s. The caller's HP
        // assertion then fails instead of the test hanging when a gun never fires.
        for (int i = 0; i < 60 && target.myHP == target.MaxmyHP; i++)
            Wait(0.05);
        return target;
    }

    [Fact]
    public void Job06_Shooting()
    {
        QuietRun(keepHero: true);
        // Indexed by gun ID, so blasts[gun] equals gun and slot 0 is never read: gun 3 must leave
        // an aoe_bullet whose aoeID is 3.
        int[] blasts = { 0, 1, 2, 3, 4, 5 };
        for (int gun = 1; gun <= 5; gun++)
        {
            Gun.gunID = gun;
            // Cleared before each gun so that the clip check only sees sounds played by the gun
            // under test.
            Host.PlayedClips.Clear();
            MonHP target = Target();
            Assert.True(target.myHP < target.MaxmyHP, "gun " + gun);
            Wait(0.1);
            // The monster's child label must show its HP as plain text after a short delay; 7 HP
            // reads "7".
            Assert.Equal(target.myHP.ToString(), target.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
            Assert.Contains("bullet0" + gun, Host.PlayedClips);
            Assert.Contains(Host.Roots.Select(r => r.GetComponent<aoe_bullet>()).Where(a => a != null), a => a.aoeID == blasts[gun]);
            Assert.Equal(target.transform, Gun.traget);
            if (gun == 2)
                Assert.Equal(everSkillS.playershoot02ICESpeedless, target.GetComponent<MonsterMove>().icelessSpeed);
            if (gun == 3)
                Assert.True(Find("LightBeam(Clone)").transform.localScale.y > 2);
            Object.Destroy(target.gameObject);
            Wait(0.1);
            // Once the target is destroyed, the shooter must drop its reference and not keep
            // aiming at a dead object.
            Assert.True(Gun.traget == null);
            if (gun == 3)
                Assert.Equal(Vector3.zero, Find("LightBeam(Clone)").transform.localScale);
        }

        // A target beyond MaxSeekEnemy is dropped, and one beyond the seek circle (scaled with the hero) not found again.
        Gun.gunID = 1;
        MonHP far = Target();
        // Placed 1.3 × MaxSeekEnemy + 1.5 units away, so it lies beyond the range at which a held
        // target is dropped and beyond the seek circle even after that circle grows with the hero.
        // With MaxSeekEnemy at 5 it would sit at y 8.
        far.transform.position = new Vector3(0, eventhings.MaxSeekEnemy * 1.3f + 1.5f);
        Wait(1);
        Assert.True(Gun.traget == null);
        NoErrors();
    }

    [Fact]
    public void Job09_HeroChain()
    {
        QuietRun(keepHero: true);
        PlayerPrefs.SetInt("蓝有", 1);
        Wait(2);
        float size = CameraSize;
        for (int i = 0; i < 3; i++)
        {
            // Pickups land 0.3 units from the player. The 0.2 s wait gives each one time to be
            // collected before the next is spawned.
            Spawn("HeroPickup", 0, 0.3f, eventhings.AllmonsterS_GameObject);
            Wait(0.2);
        }
        Assert.Equal(3, eventhings.heroTranS.Count);
        // Each hero adds 0.2 to the camera size: three heroes give +0.6, and after one dies two
        // heroes give +0.4.
        Assert.Equal(size + 0.6f, CameraSize, 3);
        Assert.All(eventhings.heroTranS, h => Assert.Contains(h.GetComponent<shoot>().gunID, new[] { 1, 2 }));
        Assert.All(eventhings.heroTranS, h => Assert.Equal(eventhings.AllotherS_GameObject.transform, h.parent));

        // The chain only closes up while the player moves, so speed is set to 1 and the heroes get
        // 2 s to settle.
        eventhings.PlayerAllSpeed = 1;
        Wait(2);
        Transform[] chain = eventhings.heroTranS.ToArray();
        // The head follows playerFollowpos at a looser gap than the 0.7–1.2 kept between
        // neighbouring heroes.
        Assert.InRange(Vector2.Distance(chain[0].position, eventhings.playerFollowpos.position), 0.8f, 1.5f);
        Assert.InRange(Vector2.Distance(chain[1].position, chain[0].position), 0.7f, 1.2f);
        Assert.InRange(Vector2.Distance(chain[2].position, chain[1].position), 0.7f, 1.2f);

        // A monster touching a hero kills it; the camera narrows.
        MonHP monster = SpawnMonster("NewMonster01", chain[2].position.x, chain[2].position.y).GetComponent<MonHP>();
        Wait(0.1);
        // The monster is killed right after its touch, so it cannot reach another hero. The tail
        // hero is expected to be gone by the time of the check.
        monster.ImGOtoDead();
        Assert.True(chain[2] == null);
        Assert.Equal(2, eventhings.heroTranS.Count);
        Assert.Equal(size + 0.4f, CameraSize, 3);

        // Beyond 15 heroes the camera follows the tail.
        for (int i = 0; i < 14; i++)
            Spawn("Hero", Player.position.x, Player.position.y, eventhings.AllotherS_GameObject);
        // Two survivors plus 14 new heroes make 16. A range is asserted instead of an exact size
        // because past 15 heroes the camera follows the tail and stops growing by a fixed step per
        // hero.
        Wait(4);
        Assert.Equal(16, eventhings.heroTranS.Count);
        Assert.InRange(CameraSize, 11.4f, 13.1f);
    }

    [Fact]
    public void ChainClosesUpBehindADeadHero()
    {
        QuietRun();
        // The heroes go at y -6, -7 and -8, straight below the player, so the list order matches
        // their distance from the player.
        Player.position = new Vector3(0, -5);
        for (int i = 0; i < 3; i++)
            Spawn("Hero", 0, -6 - i, eventhings.AllotherS_GameObject);
        Wait(0.1);
        Transform[] chain = eventhings.heroTranS.ToArray();
        // Each hero follows the one ahead of it; only the head follows playerFollowpos.
        Assert.Equal(chain[1], chain[2].GetComponent<followPlayer>().tofollowtarget);

        MonHP monster = SpawnMonster("NewMonster01", chain[1].position.x, chain[1].position.y).GetComponent<MonHP>();
        Wait(0.1);
        monster.ImGOtoDead();
        // Removing the middle hero keeps the survivors in their order, and the tail relinks to the
        // hero that used to be two ahead.
        Assert.Equal(new[] { chain[0], chain[2] }, eventhings.heroTranS);
        Assert.Equal(chain[0], chain[2].GetComponent<followPlayer>().tofollowtarget);
        Assert.Equal(eventhings.playerFollowpos, chain[0].GetComponent<followPlayer>().tofollowtarget);

        eventhings.PlayerAllSpeed = 1;
        Wait(3);
        // At speed 1 the tail needs about 3 s to close the gap left by the dead hero down to
        // normal spacing.
        Assert.InRange(Vector2.Distance(chain[2].position, chain[0].position), 0.7f, 1.2f);
    }
}
