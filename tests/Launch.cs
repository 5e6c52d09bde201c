using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh launch of the game through start/Scene.cs, with a PlayerPrefs file of its own, driven
/// with the calls the start's commands make.
/// </summary>
public abstract class Launch : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    protected Launch()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        Console.SetOut(log);
        Relaunch();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        File.Delete(prefsFile);
    }

    protected static void Relaunch()
    {
        Scene.Load();
        Host.Frame();
    }

    protected string Log { get { return log.ToString(); } }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    protected static void Click(string name) { Host.Click(Find(name)); }

    protected static void Wait(double seconds) { Host.Wait(seconds); }

    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    protected static Image Picture(string name) { return Find(name).GetComponent<Image>(); }

    protected static GamepLevel Level { get { return GamepLevel._gamepLevel; } }

    protected static Transform Player { get { return eventhings.playercq.transform; } }

    protected static MonHP[] Monsters { get { return eventhings.AllmonsterS_GameObject.GetComponentsInChildren<MonHP>(); } }

    protected static float CameraSize { get { return Camera.main.orthographicSize; } }

    protected static GameObject Spawn(string prefab, float x, float y, GameObject parent = null)
    {
        return UnityEngine.Object.Instantiate(Scene.Prefabs[prefab], new Vector3(x, y), Quaternion.identity, parent == null ? null : parent.transform);
    }

    protected static GameObject SpawnMonster(string prefab, float x, float y)
    {
        return Spawn(prefab, x, y, eventhings.AllmonsterS_GameObject);
    }

    protected static int Count(string name)
    {
        return Host.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Count(t => t.name == name);
    }

    // A run as the player starts it: the start button, then the 0.8 s intro.
    protected static void StartRun()
    {
        Click("StartButton");
        Wait(1);
    }

    // A run with the level's timers stopped, the field cleared, the player held still and safe from monsters,
    // so that a test sets the field itself.
    protected static void QuietRun(bool keepHero = false)
    {
        StartRun();
        ClearField(keepHero);
    }

    protected static void ClearField(bool keepHero = false)
    {
        Level.StopAllCoroutines();
        foreach (MonHP m in Monsters)
            UnityEngine.Object.Destroy(m.gameObject);
        if (!keepHero)
            UnityEngine.Object.Destroy(Find("HeroForPlayer(Clone)"));
        eventhings.PlayerAllSpeed = 0;
        Player.position = Vector3.zero;
        PlayerHP._playerHP.wudi = true;
        Wait(0.1);
    }

    protected void NoErrors()
    {
        Assert.DoesNotContain("Error:", Log);
    }
}
