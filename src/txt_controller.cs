/*
 * Parses two CSV text assets into dictionaries of leveldifficulty rows keyed by level number, one
 * for normal levels and one for endless levels, and serves lookups by level. Both tables load in
 * Awake, before any Start method in the scene can ask for a level.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class txt_controller : MonoBehaviour
{
    public TextAsset level_difficulty;//关卡信息和难度
    public TextAsset endless_levels;

    public Dictionary<int, leveldifficulty> levelDictionary = new Dictionary<int, leveldifficulty>();//普通关
    public Dictionary<int, leveldifficulty> endlesslevelsDictionary = new Dictionary<int, leveldifficulty>();//无尽关

    private void Awake()
    {
        ReadInfoEndless();
        ReadInfo();
    }

    public leveldifficulty Getlevel_difficulty(int id)//id就是关数
    {
        leveldifficulty leveldifficulty=null;
        // TryGetValue leaves the value null when the id is absent, so an unlisted level returns
        // null.
        levelDictionary.TryGetValue(id, out leveldifficulty);
        return leveldifficulty;
    }

    public leveldifficulty GetEndless_difficulty(int id)//id就是关数
    {
        leveldifficulty leveldifficulty = null;
        endlesslevelsDictionary.TryGetValue(id, out leveldifficulty);
        return leveldifficulty;
    }

    void ReadInfoEndless()
    {
        string[] information = endless_levels.text.Split('\n');
        // Row 0 is taken as a header, and the final piece is skipped; that piece is the empty tail
        // when the file ends with a newline. Each row needs id, difficulty and type, in that
        // order.
        for (int i = 1; i < information.Length-1; i++)
        {
            string[] vs = information[i].Split(',');
            leveldifficulty N = new leveldifficulty();
            N.id = int.Parse(vs[0]);
            N.difficulty = long.Parse(vs[1]);
            N.type = (vs[2]);
            // Add throws on a repeated id and Parse throws on a malformed field, so one bad row
            // stops loading.
            endlesslevelsDictionary.Add(N.id, N);
            
        }
    }

    void ReadInfo()
    {
        string[] information = level_difficulty.text.Split('\n');
        for (int i = 1; i < information.Length-1; i++)
        {
            string[] vs = information[i].Split(',');
            leveldifficulty N = new leveldifficulty();
            N.id = int.Parse(vs[0]);
            N.difficulty = long.Parse(vs[1]);
            N.type = (vs[2]);
            levelDictionary.Add(N.id, N);

        }
    }
}

/// <summary>
/// One table row: difficulty is the level's total monster HP budget, and type is a '|'-separated
/// list of monster kinds that MakeAmonster parses.
/// </summary>
public class leveldifficulty
{
    public int id;
    public long difficulty;
    public string type;
}
