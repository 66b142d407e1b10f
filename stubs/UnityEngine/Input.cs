// Stand-in for the Unity engine's input (Input, Touch, TouchPhase, KeyCode) and its saved data
// (PlayerPrefs, kept in a plain text file whose path the host sets). The host presses keys, sets
// axes, tilt and touches; the player loop moves the input on after each frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        /// <summary>
        /// Only None and the letters exist here, so the numbers differ from Unity's KeyCode, where
        /// A is 97.
        /// </summary>
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        enum Key { Down, Held, Up }

        static List<Touch> touches = new List<Touch>();
        static Dictionary<KeyCode, Key> keys = new Dictionary<KeyCode, Key>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static Vector3 tilt;
        static Vector3 mouse;
        static int nextFinger;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKeyDown(KeyCode key) => keys.TryGetValue(key, out Key k) && k == Key.Down;
        public static bool GetKey(KeyCode key) => keys.TryGetValue(key, out Key k) && k != Key.Up;
        public static bool GetKeyUp(KeyCode key) => keys.TryGetValue(key, out Key k) && k == Key.Up;
        /// <summary>
        /// An unknown name maps to KeyCode.None and reads false, where Unity throws an
        /// ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(KeyFromName(name));

        public static KeyCode KeyFromName(string name) =>
            Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;

        /// <summary>
        /// An axis that was never set reads 0, where Unity throws for an axis that is not set up;
        /// set values come back exactly as given, with no smoothing.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;

        public static bool GetMouseButtonDown(int button) => button == 0 && touches.Any(t => t.phase == TouchPhase.Began);
        public static Vector3 mousePosition => mouse;
        public static Vector3 acceleration => tilt;

        // The host's side.
        public static void PressKey(KeyCode key) => keys[key] = Key.Down;
        public static void ReleaseKey(KeyCode key) { if (keys.ContainsKey(key)) keys[key] = Key.Up; }
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetAcceleration(Vector3 value) => tilt = value;

        /// <summary>A finger lands at a screen point; returns its id.</summary>
        public static int BeginTouch(Vector2 position)
        {
            int id = nextFinger++;
            touches.Add(new Touch { fingerId = id, position = position, phase = TouchPhase.Began });
            mouse = position;
            return id;
        }

        /// <summary>A finger that moves to a new point during this frame.</summary>
        public static void MoveTouch(int fingerId, Vector2 position)
        {
            int i = touches.FindIndex(t => t.fingerId == fingerId);
            if (i < 0) return;
            Touch t = touches[i];
            t.deltaPosition = position - t.position;
            t.position = position;
            t.phase = TouchPhase.Moved;
            touches[i] = t;
            mouse = position;
        }

        public static void EndTouch(int fingerId)
        {
            int i = touches.FindIndex(t => t.fingerId == fingerId);
            if (i >= 0) { Touch t = touches[i]; t.phase = TouchPhase.Ended; t.deltaPosition = Vector2.zero; touches[i] = t; }
        }

        internal static void Advance()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touches.Count; i++)
            {
                Touch t = touches[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touches[i] = t;
            }
            foreach (KeyCode k in keys.Keys.ToList())
                if (keys[k] == Key.Up) keys.Remove(k); else keys[k] = Key.Held;
        }
    }

    [KeptOnRelaunch]
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string path;

        /// <summary>The file the saved keys live in; setting it reads what the file holds.</summary>
        public static string FilePath
        {
            get => path;
            set
            {
                path = value;
                values.Clear();
                if (File.Exists(path))
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                    }
            }
        }

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Each SetInt and DeleteAll rewrites the file at once, where Unity keeps changes in memory
        /// until Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) { values[key] = value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        public static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
