// Stand-in for the Unity engine's player loop and its static services (Time, Input, Application,
// PlayerPrefs, Screen, Debug, Gizmos, Handheld, the Android bridge). Host is the small public
// surface through which the example and the tests do the engine's part: start a fresh scene, run
// frames, set the pointer, taps and keys, set the platform, name the scenes that loads reach, and
// fill a script's empty fields with blank placeholders for the scene's art.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frame;
        internal static double time;
        static bool tap, nextTap;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();
        internal static (int index, AsyncOperation op)? pendingLoad;

        /// <summary>Scene names by build index, for loads by name.</summary>
        public static string[] Scenes = new string[0];
        /// <summary>Builds the scene of the given build index after a load has cleared the old one.</summary>
        public static System.Action<int> OnLoad;
        public static readonly List<string> Log = new List<string>();
        /// <summary>Exceptions thrown by the scripts the engine called; the engine logs them and goes on.</summary>
        public static readonly List<System.Exception> Errors = new List<System.Exception>();
        public static readonly List<(Vector3 from, Vector3 to)> Lines = new List<(Vector3, Vector3)>();
        public static bool Quit;

        /// <summary>A fresh, empty scene with the given build index; saved prefs and time start over.</summary>
        public static void Reset(int loadedLevel = 0)
        {
            Clear();
            PlayerPrefs.ints.Clear();
            Log.Clear(); Errors.Clear(); Lines.Clear();
            Scenes = new string[0]; OnLoad = null; Quit = false;
            time = 0; frame = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.mousePosition = Vector3.zero; tap = nextTap = false; keys.Clear(); nextKeys.Clear();
            Application.loadedLevel = loadedLevel; Application.platform = RuntimePlatform.LinuxPlayer;
            Screen.width = 800; Screen.height = 480;
        }

        static void Clear()
        {
            foreach (GameObject o in objects.ToList()) o.DestroyTree();
            coroutines.Clear();
            pendingLoad = null;
        }

        /// <summary>
        /// Stands in for the scene's art and wiring: each empty public field of the script gets a
        /// blank object named after it. GameObjects start hidden, with an Image and a Rigidbody;
        /// TextMesh, Camera, Slider and Transform fields get an object with that component.
        /// </summary>
        public static T Fill<T>(T script) where T : Component
        {
            foreach (FieldInfo f in script.GetType().GetFields())
            {
                if (f.IsStatic || f.GetValue(script) != null) continue;
                object blank = f.FieldType == typeof(GameObject) ? Hidden(f.Name)
                    : f.FieldType == typeof(TextMesh) ? Blank<TextMesh>(f.Name)
                    : f.FieldType == typeof(Camera) ? Blank<Camera>(f.Name)
                    : f.FieldType == typeof(UI.Slider) ? Blank<UI.Slider>(f.Name)
                    : f.FieldType == typeof(Transform) ? new GameObject(f.Name).transform : null;
                if (blank != null) f.SetValue(script, blank);
            }
            return script;
        }
        static C Blank<C>(string name) where C : Component, new() => new GameObject(name).AddComponent<C>();
        static GameObject Hidden(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<UI.Image>();
            go.AddComponent<Rigidbody>();
            go.SetActive(false);
            return go;
        }

        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>Moves the pointer there and presses it on the next frame.</summary>
        public static void Tap(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); nextTap = true; }
        /// <summary>The key goes down and up on the next frame.</summary>
        public static void Key(KeyCode key) => nextKeys.Add(key);

        /// <summary>One frame: Awake, Start, Update, coroutines, then a pending scene load.</summary>
        public static void Frame(float dt = 0.02f)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            tap = nextTap; nextTap = false;
            keys.Clear(); keys.UnionWith(nextKeys); nextKeys.Clear();

            foreach (MonoBehaviour b in Live())
                if (!b.awoken) { b.awoken = true; Run(b, "Awake"); }
            foreach (MonoBehaviour b in Live())
                if (!b.started && b.awoken && On(b)) { b.started = true; Run(b, "Start"); }
            foreach (MonoBehaviour b in Live())
                if (b.started && On(b)) Run(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (coroutines.Contains(c) && c.frame < frame && Ready(c)) { coroutines.Remove(c); Step(c); }

            if (pendingLoad is (int index, var op) && (op == null || op.progress >= 0.9f))
            {
                Clear();
                Application.loadedLevel = index;
                if (op != null) { op.progress = 1; op.isDone = true; }
                OnLoad?.Invoke(index);
            }
            else if (pendingLoad?.op is AsyncOperation loading)
                loading.progress = System.Math.Min(0.9f, loading.progress + 0.3f);
            tap = false; keys.Clear();
        }

        /// <summary>Frames of dt until the given seconds of frame time have passed.</summary>
        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)System.Math.Round(seconds / dt); i > 0; i--) Frame(dt);
        }

        static bool On(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy && !b.destroyed;
        static List<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Run(MonoBehaviour b, string method)
        {
            try { b.Call(method); }
            catch (System.Exception e) { Fail(e); }
        }

        static void Fail(System.Exception e)
        {
            while (e is TargetInvocationException t) e = t.InnerException;
            Errors.Add(e);
            Debug.LogError(e.ToString());
        }

        static bool Ready(Coroutine c) => c.waitFor switch
        {
            WaitForSeconds => time >= c.until,
            AsyncOperation op => op.isDone,
            _ => true,
        };

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (System.Exception e) { Fail(e); return false; }
            c.waitFor = c.routine.Current;
            c.frame = frame;
            if (c.waitFor is WaitForSeconds w) c.until = time + w.seconds - 1e-6;
            coroutines.Add(c);
            EndCoroutines();
            return true;
        }

        internal static void EndCoroutines() =>
            coroutines.RemoveAll(c => c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);

        internal static bool KeyUp(KeyCode key) => keys.Contains(key);
        internal static bool Tapped => tap;
    }

    public static class Time
    {
        public static float time => (float)Host.time;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.Tapped;
        public static bool GetKeyUp(KeyCode key) => Host.KeyUp(key);
        public static bool GetKeyDown(KeyCode key) => Host.KeyUp(key);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Request(index, null);
        public static void LoadLevel(string name) => Request(Index(name), null);
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            Request(Index(name), op);
            return op;
        }
        static int Index(string name) => System.Array.IndexOf(Host.Scenes, name);
        static void Request(int index, AsyncOperation op)
        {
            if (index < 0) Debug.LogError("Scene couldn't be loaded: it is not in the build");
            else Host.pendingLoad = (index, op);
        }
        public static void Quit() => Host.Quit = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 800;
        public static int height { get; internal set; } = 480;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log.Add(message?.ToString());
        public static void LogError(object message) => Host.Log.Add("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        /// <summary>Keeps the line for the host to read.</summary>
        public static void DrawLine(Vector3 from, Vector3 to) => Host.Lines.Add((from, to));
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    /// <summary>The Java bridge of an Android device: it only notes the calls.</summary>
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) => Debug.Log("Java call " + methodName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T CallStatic<T>(string methodName, params object[] args) where T : new() => new T();
    }
}
