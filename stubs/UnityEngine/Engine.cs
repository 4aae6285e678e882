// Stand-in for the Unity engine: the frame loop, scenes, time, input, application, screen,
// saved preferences and resources. Engine is the host-facing class the example and tests use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Plays the engine's part for a host: registers scenes, steps frames, passes input
    /// in, and reports what the last frame drew and what happened off screen.</summary>
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float due; public long order; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static long invokeOrder;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<string> warned = new HashSet<string>();
        static bool building;
        internal static int pendingLoad = -1;

        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static bool pointerHeld, pointerHeldThisFrame;
        internal static Vector2 pointer;
        internal static Vector2? click;

        /// <summary>What the last frame drew, in screen (GUI) coordinates.</summary>
        public static readonly List<DrawCall> Drawn = new List<DrawCall>();
        /// <summary>What happened off screen since the host last cleared it: URLs, scene loads,
        /// quit, logs, warnings and errors.</summary>
        public static readonly List<string> Events = new List<string>();
        /// <summary>Exceptions thrown by scripts; Unity logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static int Frame { get; private set; }
        /// <summary>The live objects of the current scene.</summary>
        public static GameObject[] Objects { get { return objects.Where(o => o.live).ToArray(); } }
        /// <summary>Makes a prefab: an asset outside the scene that Instantiate copies.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }
        public const float Step = 0.02f;

        public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        /// <summary>Clears scenes, objects, time, input and reports; a test starts with it.</summary>
        public static void Reset()
        {
            Unload();
            scenes.Clear(); Drawn.Clear(); Events.Clear(); Errors.Clear(); warned.Clear();
            keysDown.Clear(); buttons.Clear(); click = null; pointerHeld = false; pendingLoad = -1;
            QuitRequested = false; Frame = 0; AudioListener.pause = false;
            Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0; Time.timeScale = 1;
        }

        public static void ClearPrefs() { PlayerPrefs.Clear(); }

        /// <summary>Loads a scene now, as at start-up.</summary>
        public static void LoadScene(int index)
        {
            Unload();
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            Time.timeSinceLevelLoad = 0;
            Events.Add("scene loaded: " + scenes[index].Key);
            foreach (GameObject o in objects.ToArray()) Awaken(o);
        }

        static void Unload()
        {
            foreach (GameObject o in objects) Kill(o);
            objects.Clear(); invokes.Clear(); destroys.Clear(); Physics.overlaps.Clear();
        }

        // Input for the next frame.
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
        public static void PressButton(string button) { buttons.Add(button); }
        /// <summary>A press and release at GUI coordinates within the next frame.</summary>
        public static void Click(float x, float y) { pointer = new Vector2(x, y); click = pointer; pointerHeldThisFrame = true; }
        /// <summary>Moves the pointer (GUI coordinates) and holds or releases it until changed.</summary>
        public static void Pointer(float x, float y, bool held) { pointer = new Vector2(x, y); pointerHeld = held; }

        /// <summary>Steps one frame: Start, FixedUpdate, triggers, Update, due Invokes, OnGUI,
        /// pending destroys, then a pending scene load.</summary>
        public static void StepFrame()
        {
            Frame++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
                {
                    b.started = startedAny = true;
                    Send(b, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                Time.deltaTime = Step;
                foreach (MonoBehaviour b in Running()) Send(b, "FixedUpdate");
                Time.deltaTime = Step * Time.timeScale;
                Physics.CheckTriggers();
            }
            foreach (MonoBehaviour b in Running()) Send(b, "Update");

            Invocation due;
            while ((due = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault()) != null)
            {
                invokes.Remove(due);
                if (due.target) Send(due.target, due.method);
            }

            Drawn.Clear();
            GUI.BeginFrame(click);
            foreach (MonoBehaviour b in Running()) Send(b, "OnGUI");

            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                if (d.Key is GameObject g) { Kill(g); objects.Remove(g); }
                else if (d.Key is Component c && c) { c.go.components.Remove(c); c.destroyed = true; }
            }
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                LoadScene(index);
            }
            keysDown.Clear(); buttons.Clear(); click = null; pointerHeldThisFrame = false;
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToArray();
        }
        static IEnumerable<MonoBehaviour> Running() { return Behaviours().Where(b => b.enabled && b.started); }

        internal static void Awaken(GameObject go)
        {
            if (building || !go.live) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        /// <summary>Sends a message to every behaviour of the object, as Unity's physics does.</summary>
        internal static void SendToObject(GameObject go, string method, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Send(b, method, arg);
        }

        /// <summary>Calls a method of the behaviour by name, private ones too; the host's uGUI
        /// buttons use it for public ones.</summary>
        public static void Send(MonoBehaviour target, string method, object arg = null)
        {
            string key = target.GetType().FullName + "." + method;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Events.Add("error: " + e.InnerException);
            }
        }

        internal static void Log(string line) { Events.Add(line); }
        internal static void Warn(string line) { if (warned.Add(line)) Events.Add("warning: " + line); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get { return Engine.Frame; } }
    }

    public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return Engine.keysDown.Contains(key); }
        public static bool GetButton(string buttonName) { return Engine.buttons.Contains(buttonName); }
        public static bool GetMouseButton(int button) { return button == 0 && (Engine.pointerHeld || Engine.pointerHeldThisFrame); }
        /// <summary>Pointer position with a bottom-left origin, as in Unity.</summary>
        public static Vector3 mousePosition { get { return new Vector3(Engine.pointer.x, Screen.height - Engine.pointer.y, 0); } }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(int index) { Engine.pendingLoad = index; }
        public static void LoadLevel(string name) { Engine.pendingLoad = Engine.SceneIndex(name); }
        public static void Quit() { Engine.QuitRequested = true; Engine.Log("quit"); }
        /// <summary>No browser here: the host is told the URL.</summary>
        public static void OpenURL(string url) { Engine.Log("opened URL: " + url); }
    }

    /// <summary>Saved preferences in a plain text file, "key=value" a line: PLAYERPREFS_FILE names
    /// it, else playerprefs.txt in the working directory.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.LastIndexOf('=');
                            if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                        }
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
        internal static void Clear() { values = new Dictionary<string, int>(); Save(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

        /// <summary>A Texture2D when Resources/NAME.png lies next to the program, else null. Names
        /// match without regard to case, as asset paths do in Unity.</summary>
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out Texture2D t))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                bool found = Directory.Exists(dir) && Directory.EnumerateFiles(dir, "*.png")
                    .Any(f => string.Equals(Path.GetFileNameWithoutExtension(f), path, StringComparison.OrdinalIgnoreCase));
                t = found ? new Texture2D { name = path } : null;
                loaded[path] = t;
            }
            return t;
        }
    }
}
