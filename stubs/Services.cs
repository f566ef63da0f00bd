// Stand-in for the Unity engine's services (time, input, camera, sprites, sound, saved data, log),
// not the engine itself: only the members that the game's scripts and the start call. What a device
// would show or play is recorded through Engine.Record for the start to print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        internal static float frameTime;
        internal static bool inFixedStep;
        /// <summary>The fixed step inside FixedUpdate, else the frame's scaled time.</summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameTime * timeScale;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The frame's input; the start sets it before Engine.Frame, which clears it after.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        static bool mouseDown, mouseHeld, mouseUp;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 is ever down in this stub. Unity also reports the right (1) and middle (2)
        /// buttons, which here always give false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>The pointer for this frame: the mouse, and a finger too when touch is set.</summary>
        public static void SetPointer(Vector2 screen, TouchPhase phase, bool touch)
        {
            mousePosition = screen;
            mouseDown = phase == TouchPhase.Began;
            mouseHeld = phase != TouchPhase.Ended;
            mouseUp = phase == TouchPhase.Ended;
            touches = touch ? new[] { new Touch { position = screen, phase = phase } } : new Touch[0];
        }

        public static void PressKey(KeyCode key) => keysDown.Add(key);

        internal static void Clear()
        {
            mouseDown = mouseHeld = mouseUp = false;
            touches = new Touch[0];
            keysDown.Clear();
        }
    }

    /// <summary>An orthographic camera; aspect follows its size in pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// These default to 720 by 1280 and can be set in this stub. In Unity they are read-only
        /// and come from the screen or target texture.
        /// </summary>
        public int pixelWidth = 720, pixelHeight = 1280;
        public float aspect => (float)pixelWidth / pixelHeight;

        public static Camera main => Engine.cameras.Find(c => c.gameObject.activeInHierarchy && c.tag == "MainCamera");

        /// <summary>
        /// This stub maps through the camera's position alone and ignores its rotation. Unity's
        /// viewport conversion uses the whole camera transform.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (2 * v.x - 1) * orthographicSize * aspect, p.y + (2 * v.y - 1) * orthographicSize, p.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3(((w.x - p.x) / (orthographicSize * aspect) + 1) / 2 * pixelWidth,
                ((w.y - p.y) / orthographicSize + 1) / 2 * pixelHeight, w.z - p.z);
        }

        internal bool Sees(Vector3 w)
        {
            Vector3 p = transform.position;
            return Math.Abs(w.x - p.x) < orthographicSize * aspect && Math.Abs(w.y - p.y) < orthographicSize;
        }
    }

    /// <summary>A named blank placeholder: no art is shipped.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        [NonSerialized] internal bool visible;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>Records what it plays; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute, loop;
        bool playing;
        public bool isPlaying => playing;

        public void Play()
        {
            playing = true;
            Engine.Record("music on: " + clip?.name);
        }

        public void Stop()
        {
            playing = false;
            Engine.Record("music off");
        }

        public void PlayOneShot(AudioClip sound)
        {
            if (!mute) Engine.Record("sound: " + sound?.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Record("log: " + message);
        public static void LogException(Exception e) => Engine.Record("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>The scripts are built for Android.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void OpenURL(string url) => Engine.Record("url: " + url);
    }

    /// <summary>Saved values, kept in a text file (one "key, tab, value" a line) that outlives the program.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        /// <summary>
        /// Every set rewrites the whole file at once in this stub. Unity keeps changes in memory
        /// until PlayerPrefs.Save or until the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            values[key] = value;
            if (file == null) return;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(file, lines);
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetString(string key, string value) => Set(key, value);
    }
}
