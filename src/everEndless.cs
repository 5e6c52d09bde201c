/// <summary>
/// Endless-mode tuning: waves, bursts along the level bar, nests, pickups and the mix of monster colours.
/// </summary>
public static class everEndless
{
    public static int meiboMinCount = 2;
    public static int meiboMaxCount = 4;
    /// <summary>Every passEndlesslevelup levels a wave gains passEndlesslevelupMon monsters: level 7 gives 4 more.</summary>
    public static int passEndlesslevelup = 3;
    public static int passEndlesslevelupMon = 2;
    public static float makeMonintervalEndless = 5f;
    public static int theMaxMonsters = 40;

    /// <summary>Percent chance of a nest each makeMonEndlessXunluo seconds after level 3.</summary>
    public static int makeNestMoninterval = 25;
    public static float makeMonEndlessXunluo = 5f;

    // Bursts at the start and at 10, 40, 60 and 90 percent of the bar.
    public static int meiboMinCount0 = 3;
    public static int meiboMaxCount0 = 5;
    public static int meiboMinCount10 = 2;
    public static int meiboMaxCount10 = 4;
    public static int meiboMinCount40 = 3;
    public static int meiboMaxCount40 = 5;
    public static int meiboMinCount60 = 3;
    public static int meiboMaxCount60 = 6;
    public static int meiboMinCount90 = 4;
    public static int meiboMaxCount90 = 7;

    public static int maxHerobuff = 3;
    public static float makeHerobuffTime = 6f;
    public static int makebuffMax01 = 2;
    public static float makebufftime = 10f;
    public static int makebuffMax02 = 3;
    public static float makebufftime02 = 15f;
    public static int maxGethero = 20;

    public static int blueMonHP = 10;
    public static int greenMonHP = 15;
    public static int purpleMonHP = 20;
    /// <summary>HP gained per level: base 10 at level 3 gives 10 + round(3 * 0.2 * 10) = 16.</summary>
    public static float addHPEndlesslevel = 0.2f;
    /// <summary>Coin rolls per kill: level / passLevelupCoin + 1.</summary>
    public static int passLevelupCoin = 3;

    // Shares in percent once yellow monsters come: blue falls by xiaolvless a level, red moves by xiaolanless.
    public static int xiaolv = 60;
    public static float xiaolvless = 2.5f;
    public static int xiaolvminimum = 30;
    public static int xiaolan = 30;
    public static float xiaolanless = -1f;
    public static int xiaolanminimum = 20;
    public static int xiaolanmaxmum = 40;
}
