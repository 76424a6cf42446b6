// Stand-in for the Unity engine: settings, input, rendering and physics types that the scripts touch.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the start; no network is reached.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    /// <summary>Kept in memory; the start loads and saves them as key=value lines.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, float> values = new SortedDictionary<string, float>();

        public static IEnumerable<KeyValuePair<string, float>> all => values;
        public static float GetFloat(string key) => values.TryGetValue(key, out float v) ? v : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();

        public static void Load(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string[] kv in File.ReadAllLines(path).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
                values[kv[0]] = float.Parse(kv[1], CultureInfo.InvariantCulture);
        }

        public static void Save(string path) =>
            File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>The fingers on the screen, set by the start.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>An orthographic camera showing 5 world units above and below its centre; the one tagged MainCamera is main.</summary>
    public class Camera : Component
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position +
            new Vector3((p.x - Screen.width / 2f) * 10f / Screen.height, (p.y - Screen.height / 2f) * 10f / Screen.height, p.z);
    }

    public class SpriteRenderer : Renderer
    {
        public Color color;
    }

    /// <summary>Holds what it is given; no physics is simulated.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Component { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
