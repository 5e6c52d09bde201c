/*
 * Drives the game from standard input, one typed command a line. Main builds the scene with
 * Scene.Load, calls Host.Frame once, then reads lines until input ends. Each non-blank line that
 * does not start with "#" is echoed and handed to Run, which sends it to the Host, the input state
 * or an object's SendMessage. Show prints the screen as text: the active canvases, the four
 * containers, the player, the cameras, the GUI buttons and the clips played. Bad arguments print a
 * usage line and reading goes on, so one wrong line does not end a scripted run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene and plays the host's part, one typed command a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        // The scene is built before the first Host.Frame, so that frame already has every object
        // and script to work on.
        Scene.Load();
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Blank lines and "#" lines are skipped before the echo, so the output only pairs real
            // commands with their results.
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                continue;
            Console.WriteLine("> " + line.Trim());
            // Splitting on single spaces with empty entries removed lets extra spaces between
            // words do no harm: "click  StartButton" still gives two words. A false result returns
            // from Main at once, skipping the broadcast below; quit sends its own.
            if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                return;
        }
        // Input running out is treated as a quit, so the scripts get OnApplicationQuit either way.
        Host.Broadcast("OnApplicationQuit");
    }

    static bool Run(string[] words)
    {
        // Only three exception types are caught: a missing word gives IndexOutOfRangeException, a
        // word that is not a number gives FormatException, and an unknown object or prefab gives
        // ArgumentException. Any other exception leaves Main.
        try
        {
            // words always holds at least one entry here, because Main skips blank lines.
            switch (words[0])
            {
                case "click":
                    Host.Click(Active(words[1]));
                    break;
                case "press":
                    Host.Press(Active(words[1]), Point(words, 2));
                    break;
                case "drag":
                    Host.Drag(Active(words[1]), Point(words, 2));
                    break;
                case "release":
                    Host.Release(Active(words[1]), Point(words, 2));
                    break;
                case "tilt":
                    // The two words after "tilt" become x and y of Input.acceleration, with z left
                    // at 0.
                    Input.acceleration = Point(words, 1);
                    break;
                case "wait":
                    Host.Wait(Number(words[1]));
                    break;
                case "spawn":
                    // Prefab names are those that Scene.Prefab registered. The copy is made with
                    // no parent, so its name ends in "(Clone)" and Show lists it under "others".
                    if (!Scene.Prefabs.TryGetValue(words[1], out GameObject prefab))
                        throw new ArgumentException("no prefab " + words[1]);
                    UnityEngine.Object.Instantiate(prefab, Point(words, 2), Quaternion.identity);
                    break;
                case "call":
                    object value = null;
                    // The optional fourth word is sent as an int when it parses as one, and as a
                    // float otherwise: "3" sends the int 3, "2.5" the float 2.5. With only three
                    // words the message carries null.
                    if (words.Length > 3)
                        value = int.TryParse(words[3], out int whole) ? whole : (object)Number(words[3]);
                    Active(words[1]).SendMessage(words[2], value);
                    break;
                case "pause":
                    Host.Broadcast("OnApplicationPause", true);
                    break;
                case "resume":
                    Host.Broadcast("OnApplicationPause", false);
                    break;
                case "quit":
                    Host.Broadcast("OnApplicationQuit");
                    // This is the only case that stops the loop in Main.
                    return false;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("usage: " + e.Message);
        }
        return true;
    }

    static GameObject Active(string name)
    {
        // GameObject.Find only returns active objects, so templates under the inactive prefab root
        // and hidden panels cannot be targeted. A miss becomes an ArgumentException, which Run
        // reports as usage.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    static float Number(string word)
    {
        // Invariant culture makes "2.5" parse the same way whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static Vector2 Point(string[] words, int at)
    {
        // Reads words at and at + 1 as x and y. A missing second word throws
        // IndexOutOfRangeException.
        return new Vector2(Number(words[at]), Number(words[at + 1]));
    }

    // What the screen shows, as text.
    static void Show()
    {
        // Only active roots that carry a Canvas are printed, each walked by ShowUi.
        foreach (GameObject root in Host.Roots.Where(r => r.activeInHierarchy && r.GetComponent<Canvas>() != null))
            ShowUi(root, "");
        foreach (string container in new[] { "AllmonsterS", "AllotherS", "AllbulletS", "Allwalls" })
        {
            Transform t = GameObject.Find(container).transform;
            // Only direct children whose own active flag is set are listed; deeper objects are
            // left out.
            var items = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i)).Where(c => c.gameObject.activeSelf);
            Console.WriteLine(container + ": " + string.Join(", ", items.Select(Describe)));
        }
        // Counts the MonHP components under the monster container next to the level's allMonster
        // counter, so any drift between the two shows up.
        Console.WriteLine("monsters present " + eventhings.AllmonsterS_GameObject.GetComponentsInChildren<MonHP>().Length
            + ", counted " + GamepLevel._gamepLevel.allMonster);
        var others = Host.Roots.Where(r => r.activeSelf && r.name.EndsWith("(Clone)")).Select(r => r.transform);
        Console.WriteLine("others: " + string.Join(", ", others.Select(Describe)));
        Transform player = eventhings.playercq.transform;
        Console.WriteLine("player " + Position(player) + " facing " + player.rotation.eulerAngles.z.ToString("F0", CultureInfo.InvariantCulture)
            + " " + Colour(player.GetComponent<SpriteRenderer>().color)
            + ", chain: " + string.Join(" ", eventhings.heroTranS.Where(h => h != null).Select(Position)));
        Transform camera = Camera.main.transform;
        // Angles over 180 are shown as negatives: 350 prints as -10.
        float angle = camera.rotation.eulerAngles.z;
        Console.WriteLine("camera size " + Camera.main.orthographicSize.ToString("F2", CultureInfo.InvariantCulture) + " at " + Position(camera)
            + " angle " + (int)Math.Round(angle > 180 ? angle - 360 : angle)
            + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        Console.WriteLine("back camera at " + Position(GameObject.Find("BackCamera").transform));
        Console.WriteLine("gui: " + string.Join(", ", Host.GuiButtons.Select(b => "[" + b + "]")));
        Console.WriteLine("clips: " + string.Join(", ", Host.PlayedClips.GroupBy(c => c).Select(g => g.Key + " x" + g.Count())));
        // Clearing after each print makes the "xN" counts cover only the clips played since the
        // last show.
        Host.PlayedClips.Clear();
    }

    /// <summary>
    /// Prints one line per object, indented two spaces per level of depth, with its text, its image
    /// sprite, fill and alpha, and its position. Children whose own active flag is off are skipped
    /// together with everything below them.
    /// </summary>
    static void ShowUi(GameObject go, string indent)
    {
        string text = go.GetComponent<Text>() != null ? " \"" + go.GetComponent<Text>().text + "\"" : "";
        Image image = go.GetComponent<Image>();
        string picture = image == null ? "" : string.Format(CultureInfo.InvariantCulture, " [{0} fill {1:F2} alpha {2:F2}]",
            image.sprite == null ? "-" : image.sprite.name, image.fillAmount, image.color.a);
        Console.WriteLine(indent + go.name + text + picture + " " + Position(go.transform));
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf)
                ShowUi(child, indent + "  ");
        }
    }

    // A world object: name, position, its HP text or, for a wall, its colour.
    static string Describe(Transform t)
    {
        TextMeshProUGUI hp = t.GetComponentInChildren<TextMeshProUGUI>();
        // Colour is shown only for direct children of the Allwalls container. Any other object
        // shows just its HP text, if it has one.
        SpriteRenderer art = t.parent != null && t.parent.name == "Allwalls" ? t.GetComponent<SpriteRenderer>() : null;
        return t.name + " " + Position(t) + (hp == null ? "" : " hp " + hp.text) + (art == null ? "" : " " + Colour(art.color));
    }

    static string Colour(Color c)
    {
        return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", c.r, c.g, c.b, c.a);
    }

    static string Position(Transform t)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", t.position.x, t.position.y);
    }
}
