using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state and tuning: the scene objects the scripts register on Awake, the run's counters and the
/// numbers that set the pace of the game.
/// </summary>
public static class eventhings
{
    #region 场景物体
    public static GameObject AllmonsterS_GameObject;
    public static GameObject AllotherS_GameObject;
    public static GameObject allbulletS_GameObject;
    public static GameObject Allwalls_GameObject;
    public static GameObject UIshowGameobj;

    /// <summary>The player object, registered by move.</summary>
    public static GameObject playercq;
    public static Transform playerFollowpos;

    /// <summary>The player's position, that of playercq.</summary>
    public static Vector3 playerPos
    {
        get { return playercq.transform.position; }
    }

    /// <summary>Chain order: index 0 follows the player, each other hero the one before it.</summary>
    public static List<Transform> heroTranS = new List<Transform>();

    /// <summary>
    /// Drops destroyed heroes from the chain and has every remaining hero find its new neighbour.
    /// </summary>
    public static void RemoveNull()
    {
        heroTranS.RemoveAll(hero => hero == null);
        foreach (Transform hero in heroTranS)
        {
            hero.GetComponent<followPlayer>().GotoFollow();
        }
    }
    #endregion

    #region 本局数据
    public static int playerCoins = 0;
    public static int playerkill = 0;
    public static int Startskillpoint = 3;
    /// <summary>Multiplies player and hero movement: 0 on the start screen, chargeSpeed while charging.</summary>
    public static float PlayerAllSpeed = 1;
    #endregion

    #region 主角和伙伴
    public static int playerhp = 5;
    public static float playerMoveSpeed = 4f;
    /// <summary>Tilt control: tilt x 0.5, speed 10 and delta 0.02 move 0.1 on x.</summary>
    public static float speeddirAcceleration = 10f;
    /// <summary>Pixels per frame the joystick trails the finger.</summary>
    public static float JoyMove = 10f;
    public static float heroSpeed = 4f;
    public static float toPlayerDistance = 1.2f;
    public static float toHeroDistance = 1f;
    /// <summary>Slerp fraction per frame when a hero turns to its target.</summary>
    public static float Attackrotation = 0.3f;
    public static float MinSeekEnemy = 0.5f;
    public static float MaxSeekEnemy = 5f;
    /// <summary>Growth of the seek circle per frame.</summary>
    public static float SeekEnemyTime = 0.1f;
    #endregion

    #region 怪物
    public static float MonsterAllSpeed = 0.8f;
    /// <summary>Base 2 gives 1.54 to 2.6 after the ±30% roll.</summary>
    public static float MonsterMoveSpeed01 = 2f;
    public static float MonsterMoveSpeed03 = 1f;
    public static float MonsterMoveSpeed04 = 1f;
    /// <summary>Charging monsters: closer than this they wait, then charge.</summary>
    public static float mongotoplayer = 3f;
    public static float mongotoplayerTime = 1f;
    public static float chongfengminTime = 0.5f;
    public static float chongfengmaxTime = 1.5f;
    public static float Monaddspeed = 3f;
    public static float chongfengminSpeed = 1.5f;
    public static float chongfengmaxSpeed = 2f;
    public static float monblackTime = 1f;
    public static int monsterAngleDeviation = 15;
    public static int monsterAngleDeviationProbability = 30;
    public static float OnHitWaitTime = 0.3f;
    public static float MonsterDeadTime = 0.3f;
    public static float MonNestMoveSpeed = 1f;
    public static int dropCoin01 = 30;
    public static int dropCoin02 = 50;
    public static int dropCoin03 = 80;
    #endregion

    #region 关卡
    public static int meiboMinCount = 3;
    public static int meiboMaxCount = 6;
    public static int theMaxMonsters = 40;
    /// <summary>Each spawn point has a 1 in randomMonRange chance per pass.</summary>
    public static int randomMonRange = 3;
    /// <summary>1 in GetBigMonster monsters of a numbered level is Mon02.</summary>
    public static int GetBigMonster = 4;
    /// <summary>A monster's HP is the level total divided by a float between these, e.g. 1000/10 to 1000/8.</summary>
    public static float maxMonsterHP = 10f;
    public static float minMonsterHP = 8f;
    public static float makeMoninterval = 3f;
    public static int maxHerobuff = 3;
    /// <summary>Numbered-level pickups, a row each: trigger time s, percent chance, min and max pickups.</summary>
    public static int[,] herobuffS = { { 5, 100, 1, 1 }, { 15, 50, 1, 2 }, { 30, 100, 1, 1 } };
    public static float buffdestroyTime = 15f;
    public static float buffMoveSpeed = 1f;
    #endregion
}
