// Stand-in for Unity's value types and static services (vectors, colours, time, input, screen, debug,
// application, PlayerPrefs, random): only what the scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 down { get { return new Vector2(0, -1); } }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360, len = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float s = (float)(Math.Sin(half) / len);
            return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos(half) };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size * 0.5f; } }
        public Vector3 max { get { return center + size * 0.5f; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public enum TextAnchor { UpperLeft, MiddleCenter }
    public enum FontStyle { Normal, Bold }
    public enum TouchPhase { Began }
    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// deltaTime here is the engine's fixed step times timeScale, not the measured time of the
        /// last frame as in Unity.
        /// </summary>
        public static float deltaTime { get { return Engine.FixedStep * timeScale; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 and writable here; Unity's Screen.width and height are read-only and
        /// report the real display.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, wasHeld;
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
        /// <summary>
        /// touchCount is always 0 here, unlike Unity on a touch device.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return new Touch(); }
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// max is never returned here, since NextDouble stays below 1, whereas Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        [Obsolete("Use Random.Range instead")]
        public static int RandomRange(int min, int max) { return Range(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) { Engine.pendingLoad = name; }
        /// <summary>
        /// Only printed here; Unity hands the address to the system's default handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    /// <summary>Kept in a file (a key and a value a line), read on first use and written on each SetInt.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        internal static void Open(string file) { path = file; values = null; }

        public static int GetInt(string key)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + " " + kv.Value);
            File.WriteAllLines(path, lines);
        }

        static Dictionary<string, int> Values()
        {
            if (values != null) return values;
            values = new Dictionary<string, int>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] kv = line.Split(' ');
                    // A key containing a space splits into more than two parts and is dropped on
                    // reload here, though Unity's PlayerPrefs keep such keys.
                    if (kv.Length == 2) values[kv[0]] = int.Parse(kv[1]);
                }
            return values;
        }
    }
}
