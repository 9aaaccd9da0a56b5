// Stand-in for the Unity engine's runtime services: the frame loop the host drives (Engine),
// Time, Application (the phone: platform Android), Debug (stdout), Screen, Input (keys and one
// finger, driven by the host), PlayerPrefs (a file under persistentDataPath), SceneManager and
// Resources (blank named placeholders; TextAssets read from the Resources folder; the scripts,
// colliders and children of placeholder prefabs read from Resources/Prefabs.txt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: frames, application events, settings and logging.</summary>
    public static class Engine
    {
        public const float FrameStep = 1f / 30f;
        internal static readonly List<Action> frameHooks = new List<Action>();
        static readonly List<(int frame, Action act)> scheduled = new List<(int, Action)>();

        public static bool QuitRequested { get; internal set; }

        /// <summary>A setting from the environment, or the default.</summary>
        public static string Setting(string name, string fallback)
        {
            string v = System.Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        public static int Setting(string name, int fallback)
        {
            return int.TryParse(Setting(name, ""), out int v) ? v : fallback;
        }

        /// <summary>Runs a callback once per frame after the coroutines (the tween engine's update).</summary>
        public static void AddFrameHook(Action hook) { frameHooks.Add(hook); }

        /// <summary>Runs an action at the start of a later frame (1 = the next one).</summary>
        public static void Schedule(int framesAhead, Action act) { scheduled.Add((Time.frameCount + framesAhead, act)); }

        public static void Frame()
        {
            Scene.DestroyDue();
            Time.Advance();
            Input.BeginFrame();
            foreach (var s in scheduled.ToArray())
                if (s.frame <= Time.frameCount)
                {
                    scheduled.Remove(s);
                    try { s.act(); } catch (Exception e) { LogException(e); }
                }
            Scene.Frame();
            SceneManagement.SceneManager.LoadPending();
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        /// <summary>OnApplicationQuit to every active script, as when the player leaves.</summary>
        public static void Quit()
        {
            Scene.Broadcast("OnApplicationQuit", null);
            QuitRequested = true;
        }

        /// <summary>OnApplicationPause to every active script, as when the phone sends the game to the background.</summary>
        public static void Pause(bool paused) { Scene.Broadcast("OnApplicationPause", paused); }

        /// <summary>The phone's UnitySendMessage: the named object's method gets the message on the next frame.</summary>
        public static void UnitySendMessage(string objectName, string method, string message)
        {
            Schedule(1, () => GameObject.Find(objectName)?.SendMessage(method, message));
        }

        /// <summary>An active object by hierarchy path from a scene root or the UI root; null when absent.</summary>
        public static Transform FindPath(string path) { return Scene.FindPath(path, true); }

        internal static void LogException(Exception e)
        {
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim() ?? "";
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message.Split('\n')[0].Trim() + " " + where);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        static float realtime;
        /// <summary>Advances by the frame step and, as on a phone, a tiny step on each read.</summary>
        public static float realtimeSinceStartup { get { return realtime = MathF.BitIncrement(realtime); } }
        public static int frameCount { get; private set; }
        public static float timeScale = 1;

        internal static void Advance()
        {
            frameCount++;
            // Each frame counts exactly 1/30 s, whereas Unity measures the real time between
            // frames; with timeScale 0.5, deltaTime is 1/60 and time grows by that.
            unscaledDeltaTime = Engine.FrameStep;
            deltaTime = Engine.FrameStep * timeScale;
            time += deltaTime;
            realtime += unscaledDeltaTime;
        }
    }

    public enum RuntimePlatform { Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        /// <summary>
        /// These are fixed answers: Unity reports the running platform and the device's real
        /// network state, but here the game always sees an Android phone on a local network.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static string persistentDataPath
        {
            get { return Path.GetFullPath(Engine.Setting("UNITY_SAVE_DIR", "save")); }
        }

        public static void Quit()
        {
            if (!Engine.QuitRequested) Engine.Quit();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// Warnings and errors print like plain logs, with no level or stack trace as Unity's
        /// console gives.
        /// </summary>
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed 720 by 1280 portrait screen, where Unity reports the device's real size.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public enum KeyCode { None = 0, Escape = 27, A = 97, D = 100, S = 115, W = 119 }

    /// <summary>Keys and one finger (mouse button 0), set by the host a frame at a time.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool mouseDown, mouseHeld, mouseUp;
        public static Vector3 mousePosition { get; private set; }

        internal static void BeginFrame()
        {
            down.Clear();
            mouseDown = mouseUp = false;
        }

        /// <summary>A key pressed on the next frame and released on the one after.</summary>
        public static void SimulateKey(KeyCode key)
        {
            Engine.Schedule(1, () => down.Add(key));
        }

        /// <summary>A finger put down at from on the next frame, moved to to, and lifted there.</summary>
        public static void SimulateStroke(Vector3 from, Vector3 to)
        {
            Engine.Schedule(1, () => { mousePosition = from; mouseDown = mouseHeld = true; });
            Engine.Schedule(2, () => mousePosition = to);
            Engine.Schedule(3, () => { mouseHeld = false; mouseUp = true; });
        }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// Only button 0 ever reports; any other number gives false, unlike Unity's right and
        /// middle mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    /// <summary>Saved in PlayerPrefs.json under Application.persistentDataPath on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> strings;
        static Dictionary<string, int> ints;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static void Load()
        {
            if (strings != null) return;
            strings = new Dictionary<string, string>();
            ints = new Dictionary<string, int>();
            if (!File.Exists(FilePath)) return;
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath));
            foreach (JsonProperty p in doc.RootElement.GetProperty("strings").EnumerateObject()) strings[p.Name] = p.Value.GetString();
            foreach (JsonProperty p in doc.RootElement.GetProperty("ints").EnumerateObject()) ints[p.Name] = p.Value.GetInt32();
        }

        public static void Save()
        {
            Load();
            Directory.CreateDirectory(Application.persistentDataPath);
            string json = JsonSerializer.Serialize(new { strings, ints }, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            File.WriteAllText(FilePath, json);
        }

        /// <summary>
        /// Each set writes the file at once, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or a normal quit.
        /// </summary>
        public static void SetString(string key, string value) { Load(); strings[key] = value; Save(); }
        public static string GetString(string key, string defaultValue = "") { Load(); return strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { Load(); return ints.TryGetValue(key, out int v) ? v : defaultValue; }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// This never returns null, while Unity returns null for a shader name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Shader shader;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }

        /// <summary>
        /// Only name, color and shader are copied, so values set with SetFloat stay behind, while
        /// Unity's copy carries all properties.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            shader = source.shader;
        }

        public void SetFloat(string property, float value) { floats[property] = value; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static Dictionary<string, string> prefabLines;
        static readonly Dictionary<string, Type> scriptTypes = new Dictionary<string, Type>();

        public static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            string stem = Path.GetFileName(full);
            return Directory.GetFiles(dir).OrderBy(f => f).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem);
        }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        /// <summary>
        /// A path with no type is treated as a prefab here, where Unity returns whichever asset
        /// lies at the path.
        /// </summary>
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset))
            {
                string file = FindFile(path);
                if (file == null) return null;
                return new TextAsset { name = Path.GetFileNameWithoutExtension(file), text = new UTF8Encoding(false).GetString(File.ReadAllBytes(file)).TrimStart('\uFEFF') };
            }
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out Object hit)) return hit;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            // Any path yields an object, so non-text types never give null, while Unity returns
            // null when nothing exists at the path. For example, Load<Sprite>("Icons/none") gives
            // a blank Sprite named none.
            Object made = type == typeof(GameObject) ? BuildPrefab(path, name) : (Object)Activator.CreateInstance(type);
            made.name = name;
            cache[key] = made;
            return made;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f)
                .Select(f => Load(path + "/" + Path.GetFileNameWithoutExtension(f), typeof(T)))
                .Where(o => o != null).Cast<T>().ToArray();
        }

        /// <summary>A blank placeholder prefab with what Prefabs.txt lists for it and its children
    /// (layer, position, box, controller, scripts; "off" for an object that starts hidden).</summary>
        static GameObject BuildPrefab(string path, string name)
        {
            if (prefabLines == null)
            {
                prefabLines = new Dictionary<string, string>();
                TextAsset list = Load<TextAsset>("Prefabs");
                foreach (string raw in (list?.text ?? "").Split('\n'))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    int sp = line.IndexOf(' ');
                    prefabLines[sp < 0 ? line : line.Substring(0, sp)] = sp < 0 ? "" : line.Substring(sp + 1);
                }
            }
            GameObject go = new GameObject(name, true, true);
            if (prefabLines.TryGetValue(path, out string own)) Apply(go, own);
            foreach (var kv in prefabLines)
                if (kv.Key.StartsWith(path + "/")) Apply(go.transform.Find(kv.Key.Substring(path.Length + 1)).gameObject, kv.Value);
            return go;
        }

        static Vector3 Vec(string s)
        {
            float[] f = s.Split(',').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(f[0], f[1], f[2]);
        }

        static void Apply(GameObject go, string spec)
        {
            Vector3 center = Vector3.zero;
            foreach (string field in spec.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (field.StartsWith("center=")) center = Vec(field.Substring(7));
            foreach (string field in spec.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = field.IndexOf('=');
                string k = eq < 0 ? field : field.Substring(0, eq), v = eq < 0 ? "" : field.Substring(eq + 1);
                switch (k)
                {
                    case "layer": go.layer = int.Parse(v); break;
                    case "off": go.activeFlag = false; break;
                    case "pos": go.transform.localPosition = Vec(v); break;
                    case "center": break;
                    case "trigger":
                    case "solid":
                        BoxCollider box = go.AddComponent<BoxCollider>();
                        box.isTrigger = k == "trigger";
                        box.size = Vec(v);
                        box.center = center;
                        break;
                    case "controller":
                        Vector3 c = Vec(v);
                        CharacterController cc = go.AddComponent<CharacterController>();
                        cc.radius = c.x;
                        cc.height = c.y;
                        cc.center = new Vector3(0, c.z, 0);
                        break;
                    default:
                        go.AddComponent(ScriptType(k));
                        break;
                }
            }
        }

        static Type ScriptType(string name)
        {
            if (scriptTypes.TryGetValue(name, out Type t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(x => x != null && typeof(Component).IsAssignableFrom(x));
            if (t == null) throw new UnityException("Prefabs.txt names an unknown script: " + name);
            return scriptTypes[name] = t;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// This draws nothing and always returns false; Unity's immediate-mode button returns true
        /// on the frame it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are built by the host: it registers each scene's root objects under its name.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Loads at the end of the frame: the objects not kept on load go, the scene's roots come.</summary>
        public static void LoadScene(string sceneName)
        {
            // An unknown name throws here; Unity instead logs an error that the scene is not in
            // the build.
            if (!scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            pending = sceneName;
        }

        /// <summary>Loads a scene at once (the host's first scene).</summary>
        public static void LoadSceneNow(string sceneName)
        {
            pending = null;
            Scene.ClearScene();
            scenes[sceneName]();
        }

        internal static void LoadPending()
        {
            if (pending != null) LoadSceneNow(pending);
        }
    }
}
