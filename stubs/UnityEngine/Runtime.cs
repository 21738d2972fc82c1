// Stand-in for Unity's engine (UnityEngine): saved prefs, logging, input, the device, web requests,
// and plain state for what renders or sounds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    // Kept in memory, written by Save (and when the player quits) to the file that UNITY_PLAYERPREFS names.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FlightGame", "PlayerPrefs.txt");
            }
        }

        static PlayerPrefs()
        {
            if (File.Exists(FilePath))
                foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                    _values[line[0]] = line[1] == "f" ? (object)float.Parse(line[2], CultureInfo.InvariantCulture) : int.Parse(line[2], CultureInfo.InvariantCulture);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Save();
        }

        public static int GetInt(string key, int defaultValue = 0) { object v; return _values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return _values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
        public static void SetInt(string key, int value) { _values[key] = value; }
        public static void SetFloat(string key, float value) { _values[key] = value; }
        public static bool HasKey(string key) { return _values.ContainsKey(key); }
        public static void DeleteAll() { _values.Clear(); }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, _values.Select(p => p.Key + "\t" + (p.Value is float ? "f" : "i") + "\t"
                + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only writes the URL to the log, unlike Unity, which opens it in the system browser or
        /// handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode _keyUp;

        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && key == _keyUp; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed public field here, unlike Unity, where Screen.height is a read-only property
        /// giving the current window height in pixels.
        /// </summary>
        public static int height = 1080;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    // A real HTTP GET; a coroutine that yields it resumes once the request is done.
    public class WWW
    {
        static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> _request;

        public WWW(string url) { _request = _client.GetStringAsync(url); }

        public bool isDone { get { return _request.IsCompleted; } }
        public string text { get { return _request.Status == TaskStatus.RanToCompletion ? _request.Result : ""; } }
        public string error { get { return _request.IsFaulted ? _request.Exception.InnerException.Message : null; } }
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public class Material
    {
        readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;

        public Color GetColor(string name) { Color c; return _colors.TryGetValue(name, out c) ? c : default(Color); }
        public void SetColor(string name, Color color) { _colors[name] = color; }
    }

    public class Renderer : Component
    {
        Material _material;
        public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        readonly float _born = Time.time;
        public float duration = 1;

        /// <summary>
        /// Ignores withChildren and checks only whether duration has passed since construction,
        /// unlike Unity, which reports whether the system or its children still emit or have live
        /// particles.
        /// </summary>
        public bool IsAlive(bool withChildren) { return Time.time < _born + duration; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Plays no sound, and isPlaying stays true until Stop, unlike Unity, where it turns false
        /// once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { _bools[name] = value; }
        public bool GetBool(string name) { bool v; return _bools.TryGetValue(name, out v) && v; }
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }
}
