// Stands in for Unity's platform services: Time, Debug (to standard output), Application,
// PlayerPrefs (kept in a file), Resources (text assets from src/Resources, blanks for art and
// prefabs), Screen, Input (no device: only the stand-in player's taps), QualitySettings, and SceneManagement.
//
// Settings: PlayerPrefs file = env UNITY_PLAYERPREFS, else ~/.unity-standin/playerprefs.txt
// (PlayerPrefs.FilePath may be set; it reloads). Resources folder = env UNITY_RESOURCES, else the
// first src/Resources found walking up from the program's folder, then from the current folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// This is fixed at false, while Unity gives true on mobile platforms such as Android and
        /// iOS.
        /// </summary>
        public static bool isMobilePlatform => false;
        public static void Quit() => Player.quitAsked = true;  // at the end of the frame
        // There is no browser: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin", "playerprefs.txt");
        public static string FilePath { get => path; set { path = value; values = null; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Unescape(p[1]), v = Unescape(p[2]);
                        values[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return values;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
                if (s[i] == '\\' && i + 1 < s.Length) { var c = s[++i]; b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c); }
                else b.Append(s[i]);
            return b.ToString();
        }
        /// <summary>
        /// Each setter rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save()
        {
            if (values == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Escape(kv.Key) + "\t"
                + Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))), Encoding.UTF8);
        }
    }

    public static class Resources
    {
        static readonly string folder = Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? Locate();
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        static string Locate()
        {
            foreach (var start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "src", "Resources"))) return Path.Combine(d.FullName, "src", "Resources");
            return null;
        }
        static string FileFor(string path)
        {
            if (folder == null) return null;
            var full = Path.Combine(folder, path);
            var dir = Path.GetDirectoryName(full);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault(f => !f.EndsWith(".meta")) : null;
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        // Text assets are read from the file; art, sound and prefabs are blank (not in the scene).
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (loaded.TryGetValue((path, systemTypeInstance), out var o) && o != null) return o;
            var file = FileFor(path);
            var name = Path.GetFileName(path);
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object))
                o = file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = name };
            else if (systemTypeInstance == typeof(GameObject))
            {
                var go = new GameObject(name);
                Player.roots.Remove(go);
                o = go;
            }
            else if (typeof(Object).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract && !typeof(Component).IsAssignableFrom(systemTypeInstance))
                o = (Object)Activator.CreateInstance(systemTypeInstance, true);
            if (o != null) { o.name = name; loaded[(path, systemTypeInstance)] = o; }
            return o;
        }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = folder == null ? null : Path.Combine(folder, path);
            if (dir == null || !Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct()
                .Select(n => Load(path.TrimEnd('/') + "/" + n, typeof(T)) as T).Where(x => x != null).ToArray();
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) => data = bytes;
        public string text => Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
    }

    public static class Screen
    {
        /// <summary>
        /// This is fixed at 1920 by 1080, while Unity reports the actual size of the window or
        /// display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static int sleepTimeout { get; set; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class QualitySettings
    {
        /// <summary>
        /// The body is empty, so nothing happens here, while Unity switches to the quality level at
        /// that index.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
    }

    public enum KeyCode { Alpha1 = 49, Alpha2, Alpha3, Alpha4, Keypad1 = 257, Keypad2, Keypad3, Keypad4, RightArrow = 275, LeftArrow = 276 }
    public enum TouchPhase { Began, Moved }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // There is no keyboard, mouse or touch screen: the stand-in player's commands drive the UI. Its
    // tap (Tap) puts the pointer at a screen point, the left button down in the next frame, up in the one after.
    public static class Input
    {
        static int downFrame = -2;
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => 0;
        public static Touch[] touches => new Touch[0];
        public static bool anyKeyDown => false;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => false;
        /// <summary>
        /// Here the button counts as held only in the single frame it goes down. In Unity,
        /// GetMouseButton stays true for every frame the button is held, from the down frame until
        /// release.
        /// </summary>
        public static bool GetMouseButton(int button) => GetMouseButtonDown(button);
        public static bool GetMouseButtonDown(int button) => button == 0 && Time.frameCount == downFrame;
        public static bool GetMouseButtonUp(int button) => button == 0 && Time.frameCount == downFrame + 1;
        internal static void Tap(Vector3 position) { mousePosition = position; downFrame = Time.frameCount + 1; }
        public static float GetAxis(string axisName) => 0;
    }

    // Unity calls these static methods once, before the first scene loads (here: at the first load).
    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        /// <summary>
        /// The load type is not kept, so methods marked AfterSceneLoad run with BeforeSceneLoad
        /// ones at the first LoadSceneAsync call, before its scene is queued. Unity runs
        /// AfterSceneLoad methods only after the first scene has loaded.
        /// </summary>
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType = RuntimeInitializeLoadType.AfterSceneLoad) { }
        static bool done;
        internal static void RunOnce()
        {
            if (done) return;
            done = true;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine")))
                foreach (var t in a.GetTypes())
                    foreach (var m in t.GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                        if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute), false)) m.Invoke(null, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    // Scene files are not here: host/ registers, for each scene name, an action that builds the
    // scene's root objects. Loading destroys the objects that are not DontDestroyOnLoad.
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static Scene active = new Scene("");
        internal static readonly Scene dontDestroy = new Scene("DontDestroyOnLoad");
        public static void Register(string name, Action build) => scenes[name] = build;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) { var op = LoadSceneAsync(sceneName); if (op != null) op.progress = 0.9f; }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            RuntimeInitializeOnLoadMethodAttribute.RunOnce();
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            Player.loads.Add((op, sceneName));
            return op;
        }
    }
}
