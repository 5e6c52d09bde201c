/*
 * Checks endless mode: waves, bursts, pickups and nests, how single monsters move and die, the
 * level up, and the tables behind the monster mix and coin rolls. The tests shrink timers and
 * counts through static fields on everEndless and eventhings so that one call to LevelmakeEndless
 * produces a predictable wave. They then compare Monsters with the Level counters. ClearField
 * separates stages within one test. Mix and Coins are local helpers that rerun a wave or a drop at
 * a chosen level.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

// Jobs 5, 7 and 8: endless waves, monsters, the endless level up; then the rules they rest on.
public class WaveTests : Launch
{
    [Fact]
    public void Job05_EndlessWaves()
    {
        QuietRun();
        Vector3 corner = Find("MonPos1").transform.position;
        Player.position = corner;
        // An interval of 1000 means only the first wave appears within the waits that follow.
        everEndless.makeMonintervalEndless = 1000;
        eventhings.randomMonRange = 1;
        Level.LevelmakeEndless();
        Wait(2.1);
        Assert.Contains(Monsters, m => m.name == "NewMonster01(Clone)");
        // No monster may appear within 2 units of the corner where the player stands.
        Assert.All(Monsters, m => Assert.True(Vector2.Distance(m.transform.position, corner) > 2f));
        // The allMonster counter must match the number of live monsters.
        Assert.Equal(Monsters.Length, Level.allMonster);
        Assert.NotNull(Find("HeroPickup(Clone)"));

        // The burst at 10% of the bar.
        Wait(1.6);
        Player.position = Vector3.zero;
        int before = Monsters.Length;
        // Feeding a tenth of the level's HP into the bar triggers the 10% burst. Its size must
        // fall between meiboMinCount10 and meiboMaxCount10.
        Level.HowMonsNow(Level.thislevelMonsterMaxHP / 10);
        Wait(2.1);
        Assert.InRange(Monsters.Length - before, everEndless.meiboMinCount10, everEndless.meiboMaxCount10);

        // Buff pickups come on their timers.
        for (int i = 0; i < 60 && Find("BuffPickup(Clone)") == null; i++)
            Wait(0.5);
        Assert.NotNull(Find("BuffPickup(Clone)"));

        // After level 3, nests cross the arena with their riders; a nest with none left goes.
        ClearField();
        // Level 4 is past 3, so nests come into play. The nest is found right after the call, so
        // it appears at once.
        Level.gameEndlessLevel = 4;
        everEndless.makeNestMoninterval = 100;
        Level.LevelmakeEndless();
        MonsterNest nest = eventhings.AllmonsterS_GameObject.GetComponentInChildren<MonsterNest>();
        Vector3 start = nest.transform.position;
        MonHP[] riders = nest.GetComponentsInChildren<MonHP>();
        Assert.NotEmpty(riders);
        Assert.All(riders, r => Assert.Contains(r.name, new[] { "Monster03(Clone)", "Monster04(Clone)" }));
        Assert.All(riders, r => Assert.Equal(3, r.GetComponent<MonsterMove>().myAI));
        Wait(1);
        Assert.True(Vector2.Distance(start, nest.transform.position) > 0.5f);
        foreach (MonHP r in riders)
            r.ImGOtoDead();
        // With every rider dead, the nest must be gone within 6 s.
        Wait(6);
        Assert.True(nest == null);
    }

    [Fact]
    public void Job07_Monsters()
    {
        QuietRun();
        MonHP chaser = SpawnMonster("NewMonster01", 6, 0).GetComponent<MonHP>();
        int alive = Level.allMonster;
        MonHP charger = SpawnMonster("NewMonster03", -8, 0).GetComponent<MonHP>();
        Assert.Equal(alive + 1, Level.allMonster);
        Wait(1.5);
        // The chaser starts at x 6 and closes 0.2 to 1.8 units on the player in 1.5 s.
        Assert.InRange(chaser.transform.position.x, 4.2f, 5.8f);
        Assert.Equal(1, chaser.GetComponent<MonsterMove>().myAI);
        Assert.Equal(2, charger.GetComponent<MonsterMove>().myAI);
        // Near the player the charger stops, then rushes at it faster than any chase.
        float step = 0;
        // Checks up to 100 steps of 0.1 s, about 10 s. Only steps that start within mongotoplayer
        // count, and the loop stops at the first one of at least 0.3 units.
        for (int i = 0; i < 100 && step < 0.3f; i++)
        {
            Vector3 at = charger.transform.position;
            Wait(0.1);
            if (Vector2.Distance(at, Player.position) < eventhings.mongotoplayer)
                step = Vector2.Distance(at, charger.transform.position);
        }
        Assert.True(step >= 0.3f, "the charger rushes");

        // A hit slows it for a while and shows on its HP text.
        chaser.Hpless(3);
        // A hit of 3 takes a 10 HP monster to 7 and slows it to 0.4 for less than 0.4 s.
        Assert.Equal(0.4f, chaser.GetComponent<MonsterMove>().conntSpeed);
        Assert.Equal("7", chaser.GetComponentInChildren<TextMeshProUGUI>().text);
        Wait(0.4);
        Assert.Equal(1f, chaser.GetComponent<MonsterMove>().conntSpeed);

        // A kill: the count, the death effect, the bar.
        chaser.Hpless(7);
        Assert.Equal(alive, Level.allMonster);
        // The last 7 HP kill it. The bar fills by the 10 HP taken, so it reads 10 /
        // thislevelMonsterMaxHP.
        Assert.Equal(10f / Level.thislevelMonsterMaxHP, Picture("ExpBar").fillAmount, 3);
        MonDeadeffect dead = Find("AllmonsterS").GetComponentInChildren<MonDeadeffect>();
        Wait(0.4);
        // The monster is removed within 0.4 s and counted as a kill. Its death effect goes 0.3 s
        // later.
        Assert.True(chaser == null);
        Assert.Equal("1", Text("KillCount"));
        Wait(0.3);
        Assert.True(dead == null);
        NoErrors();
    }

    [Fact]
    public void Job08_EndlessLevelUp()
    {
        QuietRun();
        SpawnMonster("NewMonster01", 5, 5);
        SpawnMonster("NewMonster02", -5, 5);
        // A full bar raises the level to 2, empties the bar and puts a LevelUpText under FightUI.
        Level.HowMonsNow(Level.thislevelMonsterMaxHP);
        Assert.Equal("2", Text("LevelText"));
        Assert.Equal(0f, Picture("ExpBar").fillAmount);
        Assert.NotNull(Find("LevelUpText(Clone)"));
        Assert.Equal(Find("FightUI").transform, Find("LevelUpText(Clone)").transform.parent);
        Wait(1);
        // The level up clears the field within 1 s and resets the kill count.
        Assert.Empty(Monsters);
        Assert.Equal("0", Text("KillCount"));
        Wait(2);
        Assert.Null(Find("LevelUpText(Clone)"));
        // At level 2 a NewMonster01 spawns with 14 HP, against the 10 seen at level 1 in Job07.
        Assert.Equal(14, SpawnMonster("NewMonster01", 5, 5).GetComponent<MonHP>().myHP);
        NoErrors();
    }

    [Fact]
    public void MonsterMixFollowsTheLevelTable()
    {
        QuietRun();
        // The limit is lifted so that no wave is cut short, and nests are turned off.
        everEndless.theMaxMonsters = int.MaxValue;
        everEndless.makeNestMoninterval = 0;

        // One endless wave of count monsters (and the level's extra) at the given level.
        int[] Mix(int level, int count)
        {
            ClearField();
            Level.gameEndlessLevel = level;
            // Min and max are set equal so that each wave has exactly count monsters, plus the
            // level's extra.
            everEndless.meiboMinCount = everEndless.meiboMaxCount = count;
            Level.LevelmakeEndless();
            Wait(2.1);
            return new[] { "NewMonster01(Clone)", "NewMonster02(Clone)", "NewMonster03(Clone)" }.Select(n => Monsters.Count(m => m.name == n)).ToArray();
        }

        int[] one = Mix(1, 50);
        // At level 1 every monster is a NewMonster01; the extra can push that count above 50.
        Assert.True(one[0] >= 50 && one[1] + one[2] == 0);
        int[] two = Mix(3, 400);
        // At level 3, 250 to 310 of 400 are NewMonster01 and none are NewMonster03, so the rest
        // are NewMonster02.
        Assert.InRange(two[0], 250, 310);
        Assert.Equal(0, two[2]);
        int[] first = Mix(6, 400);
        Assert.InRange(first[0], 210, 270);
        // NewMonster03 first shows up by level 6, at 20 to 60 per 400.
        Assert.InRange(first[2], 20, 60);
        int[] late = Mix(20, 400);
        Assert.InRange(late[0], 90, 150);
        Assert.InRange(late[1], 130, 190);
        Assert.InRange(late[2], 90, 150);
        Assert.All(Monsters.Where(m => m.name == "NewMonster01(Clone)"), m => Assert.Equal(2, m.id));
    }

    [Fact]
    public void CoinRollsGrowWithTheLevel()
    {
        QuietRun();
        eventhings.dropCoin01 = 100;
        int Coins(int level)
        {
            Level.gameEndlessLevel = level;
            int before = eventhings.AllotherS_GameObject.transform.childCount;
            // Dropped coins land under AllotherS, so the change in its child count is the number
            // dropped.
            SpawnMonster("NewMonster01", 6, -6).GetComponent<trophies>().DropTrophies(1);
            return eventhings.AllotherS_GameObject.transform.childCount - before;
        }
        // The level maps to coins: levels 1 and 2 give 1, level 3 gives 2, level 7 gives 3 and
        // level 9 gives 4.
        Assert.Equal(new[] { 1, 1, 2, 3, 4 }, new[] { Coins(1), Coins(2), Coins(3), Coins(7), Coins(9) });
        eventhings.dropCoin01 = 0;
        // At 0, no coin drops even at level 9.
        Assert.Equal(0, Coins(9));
    }
}
