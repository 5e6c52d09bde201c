// Stand-in for Unity's engine components and services (Camera, SpriteRenderer, AudioSource, Grid, Time, PlayerPrefs,
// Debug, Application, Input, GUI), written from the calls in src/. Art and sound are named placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        // The screen of a portrait phone, in pixels.
        public const float pixelWidth = 1080, pixelHeight = 1920;

        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in Host.Cameras)
                {
                    if (!c.destroyed && c.enabled && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy)
                        return c;
                }
                return null;
            }
        }

        // The result keeps the camera's z plus the given depth, as Unity's does.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            // Only orthographic and unrotated cameras are handled, on a fixed 1080 by 1920 screen.
            // Unity uses the real screen size and also handles perspective cameras. With size 5 a
            // pixel spans 5 / 960 world units, so the centre pixel (540, 960) lands on the
            // camera's x and y.
            float unit = orthographicSize / (pixelHeight / 2);
            return new Vector3(p.x + (position.x - pixelWidth / 2) * unit, p.y + (position.y - pixelHeight / 2) * unit, p.z + position.z);
        }
    }

    public class Grid : Component
    {
        public Vector3 cellSize = new Vector3(1, 1, 0);

        public Vector3Int WorldToCell(Vector3 worldPosition)
        {
            Vector3 local = worldPosition - transform.position;
            // Only the position of the grid's transform counts, not its rotation or scale as in
            // Unity, and the cell's z is always 0.
            return new Vector3Int((int)Math.Floor(local.x / cellSize.x), (int)Math.Floor(local.y / cellSize.y), 0);
        }

        public Vector3 CellToWorld(Vector3Int cellPosition)
        {
            return transform.position + new Vector3(cellPosition.x * cellSize.x, cellPosition.y * cellSize.y, 0);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            // Nothing is heard: the clip's name goes into Host.PlayedClips, and without a clip
            // nothing is recorded.
            if (clip != null)
                Host.PlayedClips.Add(clip.name);
        }
    }

    public static class Time
    {
        internal static double now;

        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get; internal set; }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        // LinuxPlayer, unless UNITY_PLATFORM names another platform.
        public static RuntimePlatform platform
        {
            get
            {
                return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.LinuxPlayer;
            }
        }
    }

    public static class Input
    {
        // Set by the host's tilt command.
        public static Vector3 acceleration { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class GUI
    {
        // Immediate mode: the host shows the buttons drawn in the last frame; none is ever pressed.
        public static bool Button(Rect position, string text)
        {
            Host.GuiButtons.Add(text);
            return false;
        }
    }

    // One entry a line: type, key and value separated by tabs, in a UTF-8 text file saved on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<string, string>> entries;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
        }

        static Dictionary<string, KeyValuePair<string, string>> Entries
        {
            get
            {
                if (entries == null)
                {
                    entries = new Dictionary<string, KeyValuePair<string, string>>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3)
                                entries[parts[1]] = new KeyValuePair<string, string>(parts[0], parts[2]);
                        }
                    }
                }
                return entries;
            }
        }

        internal static void Reload()
        {
            entries = null;
        }

        static string Get(string key, string type)
        {
            return Entries.TryGetValue(key, out var e) && e.Key == type ? e.Value : null;
        }

        static void Set(string key, string type, string value)
        {
            Entries[key] = new KeyValuePair<string, string>(type, value);
            var lines = new List<string>();
            foreach (var e in Entries)
                lines.Add(e.Value.Key + "\t" + e.Key + "\t" + e.Value.Value);
            File.WriteAllLines(FilePath, lines, new UTF8Encoding(false));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, "int");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string v = Get(key, "float");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "string") ?? defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, "string", value);
        }
    }
}
