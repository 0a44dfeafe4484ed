// Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: the frame loop, messages, coroutines,
// Invoke, bodies that move by their velocity, input, PlayerPrefs and Resources.
// Host calls, which Unity itself has no need of: Engine.Step/Run/Reset, Resources.AddPrefab, Input.SetAxis/PressKey/ReleaseKey/SetMouseButton.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> _roots = new List<GameObject>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static List<(MonoBehaviour owner, string method, double at, int frame)> _invokes = new List<(MonoBehaviour, string, double, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double _time;
        internal static float _deltaTime;
        internal static int _frame;

        // one frame: bodies move, Start, Update, Invoke, coroutines, then a scene load asked for in the frame
        public static void Step(float seconds = 0.02f)
        {
            _frame++;
            _time += seconds;
            _deltaTime = seconds;
            Input.NextFrame();
            List<Component> world = World();
            foreach (Component c in world)
                if (c is Rigidbody2D body && !body.isKinematic && body.gameObject.activeInHierarchy)
                    body.transform.position += (Vector3)(body.velocity * seconds);
            foreach (Component c in world)
                if (c is MonoBehaviour b && b._on && !b._started) { b._started = true; Send(b, "Start"); }
            foreach (Component c in world)
                if (c is MonoBehaviour b && b._on && b._started) Send(b, "Update");
            var invokes = _invokes;
            _invokes = new List<(MonoBehaviour, string, double, int)>();
            foreach (var i in invokes)
            {
                // an Invoke runs on an inactive object too, not on one dropped with its scene
                if (i.frame == _frame || !Due(i.at)) _invokes.Add(i);
                else if (InWorld(i.owner.gameObject)) Send(i.owner, i.method);
            }
            foreach (Coroutine co in _coroutines.ToArray())
                if (!co._stopped && co._frame < _frame && Due(co._until) && (co._async == null || co._async.isDone)) Advance(co);
            _coroutines.RemoveAll(co => co._stopped);
            SceneManager.EndOfFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Step();
        }

        // no objects, scenes, prefabs, input, time or PlayerPrefs left
        public static void Reset()
        {
            foreach (GameObject root in _roots) root._root = false;
            _roots.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _time = 0;
            _frame = 0;
            SceneManager.Reset();
            Resources._prefabs.Clear();
            Input.Reset();
            PlayerPrefs.Reset();
        }

        static bool Due(double at) => _time + 1e-4 >= at;

        internal static void SetRoot(GameObject go, bool root)
        {
            go._root = root;
            _roots.Remove(go);
            if (root) _roots.Add(go);
        }

        internal static bool InWorld(GameObject go)
        {
            Transform t = go.transform;
            while (t._parent != null) t = t._parent;
            return t.gameObject._root;
        }

        internal static List<Component> World()
        {
            var list = new List<Component>();
            foreach (GameObject root in _roots.ToArray()) Collect(root.transform, list);
            return list;
        }

        static void Collect(Transform t, List<Component> list)
        {
            list.AddRange(t.gameObject._components);
            foreach (Transform child in t._children) Collect(child, list);
        }

        // Awake once when first active; OnEnable / OnDisable when a behaviour starts / stops being active and enabled
        internal static void Refresh(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b._awoken && b.gameObject.activeInHierarchy) { b._awoken = true; Send(b, "Awake"); }
            bool on = b.enabled && b.gameObject.activeInHierarchy;
            if (on == b._on) return;
            b._on = on;
            Send(b, on ? "OnEnable" : "OnDisable");
        }

        // a tree changed: its behaviours in order, then the coroutines of inactive objects stop
        internal static void Refresh(GameObject go)
        {
            var list = new List<Component>();
            Collect(go.transform, list);
            foreach (Component c in list) Refresh(c);
            foreach (Coroutine co in _coroutines) if (!co._owner.gameObject.activeInHierarchy) co._stopped = true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!_methods.TryGetValue((type, name), out MethodInfo m))
                _methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return m;
        }

        // messages may be private
        internal static void Send(Component target, string method)
        {
            if (target is MonoBehaviour) Method(target.GetType(), method)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { _owner = owner, _name = name, _routine = routine };
            _coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            co._frame = _frame;
            if (!co._routine.MoveNext()) { co._stopped = true; return; }
            object wait = co._routine.Current;
            co._until = wait is WaitForSeconds w ? _time + w._seconds : 0;
            co._async = wait as AsyncOperation;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in _coroutines) if (co._owner == owner && (name == null || co._name == name)) co._stopped = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) => _invokes.Add((owner, method, _time + time, _frame));
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal string _name;
        internal IEnumerator _routine;
        internal bool _stopped;
        internal int _frame;
        internal double _until;
        internal AsyncOperation _async;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) => _seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        internal int _scene, _frame;
    }

    public static class Time
    {
        public static float deltaTime => Engine._deltaTime;
    }

    /// <summary>
    /// Only the keys the scripts use; Unity's KeyCode has many more members, with other underlying
    /// values.
    /// </summary>
    public enum KeyCode { X, Z, Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5 }

    // what the host set: a pressed key is down for the next frame and held until released
    public static class Input
    {
        static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        static HashSet<KeyCode> _pressed = new HashSet<KeyCode>(), _down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> _held = new HashSet<KeyCode>();
        static readonly bool[] _mouse = new bool[3];

        /// <summary>
        /// An axis that was never set gives 0, and values come back unsmoothed; Unity throws for an
        /// axis not set up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) => _axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetKeyDown(KeyCode key) => _down.Contains(key);
        public static bool GetKey(KeyCode key) => _held.Contains(key);
        public static bool GetMouseButton(int button) => _mouse[button];

        public static void SetAxis(string name, float value) => _axes[name] = value;
        public static void PressKey(KeyCode key) { _pressed.Add(key); _held.Add(key); }
        public static void ReleaseKey(KeyCode key) => _held.Remove(key);
        public static void SetMouseButton(int button, bool down) => _mouse[button] = down;

        internal static void NextFrame()
        {
            _down = _pressed;
            _pressed = new HashSet<KeyCode>();
        }

        internal static void Reset()
        {
            _axes.Clear();
            _pressed.Clear();
            _down.Clear();
            _held.Clear();
            Array.Clear(_mouse);
        }
    }

    // kept in memory and, on Save, in PlayerPrefs.txt beside the running program
    public static class PlayerPrefs
    {
        static string _file => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> _prefs;

        static Dictionary<string, string> Prefs => _prefs ??= File.Exists(_file)
            ? File.ReadAllLines(_file).ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1))
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out string value) ? value : defaultValue;
        public static void SetString(string key, string value) => Prefs[key] = value;
        /// <summary>
        /// GetInt parses whatever string is stored, so a SetString of "5" reads back as 5; Unity
        /// keeps ints and strings apart and would give the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => int.TryParse(GetString(key, null), out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        /// <summary>
        /// Nothing reaches the file without Save; Unity also writes PlayerPrefs when the
        /// application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(_file, Prefs.Select(p => p.Key + "=" + p.Value));

        internal static void Reset()
        {
            _prefs = new Dictionary<string, string>();
            File.Delete(_file);
        }
    }

    // Resources/<path>.txt and .png beside the running program, and the prefabs that the host registered
    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();

        public static void AddPrefab(string path, GameObject prefab)
        {
            Engine.SetRoot(prefab, false);
            Engine.Refresh(prefab);
            _prefabs[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            // Only .txt files load as a TextAsset; Unity also accepts extensions such as .json,
            // .csv and .bytes.
            if (typeof(T) == typeof(TextAsset)) return File.Exists(file + ".txt") ? new TextAsset(File.ReadAllText(file + ".txt")) as T : null;
            // A Sprite here carries only its name and no image data.
            if (typeof(T) == typeof(Sprite)) return File.Exists(file + ".png") ? new Sprite { name = Path.GetFileName(path) } as T : null;
            return _prefabs.TryGetValue(path, out GameObject prefab) ? prefab as T : null;
        }
    }
}
