// Stand-in for the engine's value types and small services (vectors, colours, time, input, debug
// log, displays, GUI labels, application paths): plain behaviour, enough for the scripts. Not the engine.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return $"({x:F2}, {y:F2})"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
    }

    public struct Quaternion
    {
        internal Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Matrix4x4
    {
        private Vector3 translation, scale;
        private float angle;

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            // Only the z rotation is kept, and MultiplyPoint3x4 turns points in the xy plane
            // alone. Unity's TRS applies the full rotation.
            return new Matrix4x4 { translation = pos, scale = s, angle = q.eulerAngles.z * (float)Math.PI / 180f };
        }

        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            float x = p.x * scale.x, y = p.y * scale.y;
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            return new Vector3(x * c - y * s, x * s + y * c, p.z * scale.z) + translation;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }

        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color grey { get { return gray; } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public override string ToString() { return $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})"; }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Bounds
    {
        public Vector3 size;
        public Vector3 extents { get { return size / 2; } }
    }

    public class Mesh
    {
        public Vector3[] vertices = new Vector3[0];
    }

    public static class Mathf
    {
        public static int Abs(int value) { return Math.Abs(value); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Lerp(float a, float b, float t) { t = Math.Clamp(t, 0, 1); return a + (b - a) * t; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time
    {
        private static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        D = 100, F = 102,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        F5 = 286, F11 = 292, LeftControl = 306,
    }

    public static class Input
    {
        internal static readonly System.Collections.Generic.HashSet<KeyCode> held = new System.Collections.Generic.HashSet<KeyCode>();
        internal static readonly System.Collections.Generic.HashSet<KeyCode> down = new System.Collections.Generic.HashSet<KeyCode>();
        internal static readonly System.Collections.Generic.HashSet<KeyCode> up = new System.Collections.Generic.HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Debug
    {
        private static readonly object gate = new object();

        public static void Log(object message) { lock (gate) Console.Out.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogError(object message) { lock (gate) Console.Error.WriteLine(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
    }

    public class Display
    {
        public static Display[] displays = { new Display() };
        public void Activate() { }
    }

    public static class GUI
    {
        /// <summary>
        /// Only records the text in Engine.guiLabels; Unity draws it.
        /// </summary>
        public static void Label(Rect position, string text) { Engine.guiLabels.Add(text); }
    }

    public static class Application
    {
        public static string dataPath = "";
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        /// <summary>
        /// Sets Engine.QuitRequested instead of ending the application as Unity's player does.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class ScreenCapture
    {
        // A blank 1x1 PNG: the renderer is not stood in for.
        private static readonly byte[] blank = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        public static void CaptureScreenshot(string filename) { System.IO.File.WriteAllBytes(filename, blank); }
    }

    public static class SortingLayer
    {
        /// <summary>
        /// Gives the name's string hash, unlike Unity, which gives the sorting layer's id.
        /// </summary>
        public static int NameToID(string name) { return name.GetHashCode(); }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingLayerID;
        public int sortingOrder;
        public Bounds bounds;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class Camera : Behaviour
    {
        private static Camera m_main;
        public int targetDisplay;

        public static Camera main
        {
            get
            {
                // With no main camera, this stub makes one and keeps it across scene loads, unlike
                // Unity, where Camera.main gives null when no enabled camera is tagged MainCamera.
                if (!m_main)
                {
                    GameObject go = new GameObject("Main Camera");
                    m_main = go.AddComponent<Camera>();
                    Object.DontDestroyOnLoad(go);
                }
                return m_main;
            }
        }

        /// <summary>
        /// Returns the position unchanged, unlike Unity, which converts screen to world coordinates
        /// through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() { return new string[0]; }
    }

    public class AssetBundle : Object
    {
        // Asset bundles hold the art, which is not here: none loads.
        public static AssetBundle LoadFromFile(string path) { return null; }
        public T LoadAsset<T>(string name) where T : Object { return null; }
        public T[] LoadAllAssets<T>() where T : Object { return new T[0]; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public static class Resources
    {
        public static Object Load(string path) { return PrefabView.Load(path); }
        public static void UnloadUnusedAssets() { }
    }
}
