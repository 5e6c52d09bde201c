/*
 * Checks level progress through Launch's helpers: killing every monster of a level raises the
 * level number, removes the heroes and opens GuoGuan with time stopped, and GuoGuanButton1 resumes
 * play. The other two tests start the level's spawner directly with LevelmakeMonster on a quiet
 * run and read the outcome from the monsters and pickups that appear as time passes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 14: numbered levels and the level-clear screen; then the split of the level's HP pool and the pickup table.
public class LevelTests : Launch
{
    [Fact]
    public void Job14_NumberedLevels()
    {
        // After a run that ends with monsters on the field.
        StartRun();
        Wait(2.5);
        Assert.NotEmpty(Monsters);
        Find("PlayerHit").SendMessage("hitPlayer", eventhings.playerhp);
        Wait(3.1);
        Click("EndGameButton");
        // The earlier run ended with monsters still on the field, so this checks that a new level
        // still starts and spawns with HP from 10 to 13.
        QuietRun();
        Spawn("Hero", 0, -1, eventhings.AllotherS_GameObject);
        Find("LevelManager").SendMessage("LevelmakeMonster");
        Wait(0.1);
        Assert.NotEmpty(Monsters);
        Assert.All(Monsters, m => Assert.InRange(m.MaxmyHP, 10, 13));

        // Kills every monster, up to 40 times at 0.5 s intervals, until the level text turns to 2.
        for (int i = 0; i < 40 && Text("LevelText") != "2"; i++)
        {
            foreach (MonHP m in Monsters)
                m.ImGOtoDead();
            Wait(0.5);
        }
        Assert.Equal("2", Text("LevelText"));
        Assert.Empty(eventhings.heroTranS);
        Assert.Equal(0, Count("Hero(Clone)"));
        Assert.NotNull(Find("GuoGuan"));
        Assert.Equal(0f, Time.timeScale);

        Click("GuoGuanButton1");
        Assert.Null(Find("GuoGuan"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(4.8f, CameraSize);
        NoErrors();
    }

    [Fact]
    public void LastMonsterOfTheLevelTakesTheRestOfThePool()
    {
        QuietRun();
        eventhings.maxMonsterHP = eventhings.minMonsterHP = 8;
        Level.LevelmakeMonster();
        Wait(4 * eventhings.makeMoninterval + 0.5f);
        // Eight monsters of 12 and a last one of 4 sum to 100; the last takes what the pool still
        // holds, which leaves it at 0.
        Assert.Equal(new long[] { 4, 12, 12, 12, 12, 12, 12, 12, 12 }, Monsters.Select(m => m.myHP).OrderBy(hp => hp));
        Assert.Equal(0L, Level.thislevelMonsterNowHP);
        // Once the pool is empty, two more spawn intervals add no monster.
        Wait(2 * eventhings.makeMoninterval);
        Assert.Equal(9, Monsters.Length);
    }

    [Fact]
    public void PickupTableFiresEachRowOnce()
    {
        QuietRun();
        // By the checks below, two pickups appear between 0.9 and 1.2 s, a third by 2.2 s, and
        // none in the next 5 s.
        eventhings.herobuffS = new[,] { { 1, 100, 2, 2 }, { 2, 100, 1, 1 }, { 3, 0, 1, 1 } };
        int Pickups() { return Count("HeroPickup(Clone)") + Count("Hero(Clone)"); }
        Level.LevelmakeMonster();
        Wait(0.9);
        Assert.Equal(0, Pickups());
        Wait(0.3);
        Assert.Equal(2, Pickups());
        Wait(1);
        Assert.Equal(3, Pickups());
        Wait(5);
        Assert.Equal(3, Pickups());
    }
}
