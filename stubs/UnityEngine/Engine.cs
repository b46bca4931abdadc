// Stand-in for the Unity 4 engine (UnityEngine): the scene, the frame loop, time, input, random,
// PlayerPrefs and WWW. Engine is the stand-in's own entry for the example: it registers the scene
// builders, marks prefabs, feeds input and runs frames of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator e; public string name; public int frame; public double wake; }

        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static KeyCode? key;
        public static Vector3? mouse;
        public static Vector2? touch;
        public static bool quit;

        internal static List<GameObject> _objects = new List<GameObject>();
        internal static KeyCode? _keyNow;
        internal static bool _mouseNow;
        internal static string _load;
        internal static double _time;
        static bool _building;
        static int _frame;
        static List<Routine> _routines = new List<Routine>();
        static List<(Object obj, double at)> _destroys = new List<(Object, double)>();
        static HashSet<(int, int)> _touching = new HashSet<(int, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Prefab(GameObject prefab) => prefab._prefab = true;

        internal static IEnumerable<GameObject> SceneObjects() => _objects.Where(g => g.InScene && g.activeInHierarchy).ToList();

        public static void Frame()
        {
            _frame++;
            // Every frame lasts a fixed 1/60 s times timeScale, unlike Unity, where deltaTime is
            // the measured length of the last frame.
            Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60f;
            _time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            _keyNow = key; key = null;
            _mouseNow = mouse.HasValue;
            if (mouse.HasValue) Input.mousePosition = mouse.Value;
            mouse = null;

            var _live = SceneObjects().SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in _live)
                if (!b._started && Active(b)) { b._started = true; Call(b, "Start", null); }
            foreach (var b in _live)
                if (b._started && Active(b)) Call(b, "Update", null);

            foreach (var r in _routines.ToList())
            {
                if (!Active(r.owner)) _routines.Remove(r);
                else if (r.frame < _frame && _time + 1e-6 >= r.wake) Step(r);
            }

            var _cols = SceneObjects().SelectMany(g => g._components.OfType<Collider>()).ToList();
            var _now = new HashSet<(int, int)>();
            var _enter = new List<(Collider, Collider)>();
            // Any two colliders whose boxes overlap in x and y get OnTriggerEnter, with z ignored,
            // unlike Unity, which also needs a trigger collider and a Rigidbody on one of them.
            for (int i = 0; i < _cols.Count; i++)
                for (int j = i + 1; j < _cols.Count; j++)
                    if (Overlap(_cols[i], _cols[j]) && _now.Add((_cols[i]._id, _cols[j]._id)) && !_touching.Contains((_cols[i]._id, _cols[j]._id)))
                        _enter.Add((_cols[i], _cols[j]));
            _touching = _now;
            foreach (var (a, b) in _enter)
            {
                a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
            }

            foreach (var d in _destroys.Where(d => d.at <= _time + 1e-6).ToList())
            {
                _destroys.Remove(d);
                Remove(d.obj);
            }

            if (_load != null) Load();
        }

        static bool Active(MonoBehaviour b) => b.Alive && b.gameObject.InScene && b.gameObject.activeInHierarchy;

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector3 sa = Vector3.Scale(a.size, a.transform.lossyScale), sb = Vector3.Scale(b.size, b.transform.lossyScale);
            return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(sa.x) + Math.Abs(sb.x) && Math.Abs(pa.y - pb.y) * 2 < Math.Abs(sa.y) + Math.Abs(sb.y);
        }

        static void Load()
        {
            string _name = _load;
            _load = null;
            foreach (var g in _objects) g._destroyed = true;
            _objects.Clear();
            _routines.Clear();
            _destroys.Clear();
            _touching.Clear();
            Time.timeSinceLevelLoad = 0f;
            Console.WriteLine("load " + _name);
            _building = true;
            try { scenes[_name](); }
            finally { _building = false; }
            foreach (var g in _objects.ToList()) if (g.transform.parent == null) AwakeTree(g);
        }

        // 활성 오브젝트의 Awake (빌드 중에는 하지 않음)
        internal static void AwakeTree(GameObject go)
        {
            if (_building || !go.InScene || !go.activeInHierarchy) return;
            foreach (var g in go.Tree().ToList())
                if (g.activeInHierarchy)
                    foreach (var b in g._components.OfType<MonoBehaviour>().ToList())
                        if (!b._awoken) { b._awoken = true; Call(b, "Awake", null); }
        }

        internal static Object Instantiate(Object original, Vector3 position)
        {
            var _root = original as GameObject ?? ((Component)original).gameObject;
            var _map = new Dictionary<Object, Object>();
            var _copy = Clone(_root, _map);
            foreach (var p in _map.Where(p => p.Key is Component))
                foreach (var f in p.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(p.Value, Remap(f.GetValue(p.Key), _map));
            _copy.transform.localPosition = position;
            AwakeTree(_copy);
            return _map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var _go = new GameObject(source.name) { tag = source.tag, _active = source._active };
            map[source] = _go;
            map[source.transform] = _go.transform;
            foreach (var c in source._components.Where(c => !(c is Transform)))
            {
                var _c = (Component)Activator.CreateInstance(c.GetType());
                _c.gameObject = _go;
                _go._components.Add(_c);
                map[c] = _c;
            }
            foreach (var t in source.transform._children)
            {
                var _child = Clone(t.gameObject, map).transform;
                _child._parent = _go.transform;
                _go.transform._children.Add(_child);
            }
            return _go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var _copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) _copy.SetValue(Remap(a.GetValue(i), map), i);
                return _copy;
            }
            return value;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) _destroys.Add((obj, _time + t));
        }

        static void Remove(Object obj)
        {
            obj._destroyed = true;
            if (obj is Component c) { c.gameObject._components.Remove(c); return; }
            var _go = (GameObject)obj;
            _go.transform.parent?._children.Remove(_go.transform);
            foreach (var g in _go.Tree().ToList()) { g._destroyed = true; _objects.Remove(g); }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!_methods.TryGetValue((type, name), out var m))
                _methods[(type, name)] = m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(x => x.Name == name);
            return m;
        }

        internal static object Invoke(MonoBehaviour target, MethodInfo method, object value) =>
            method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });

        // 스크립트 예외는 출력하고 프레임은 계속
        internal static void Call(MonoBehaviour target, string name, object value)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return;
            try { Invoke(target, m, value); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator e, string name = null)
        {
            var r = new Routine { owner = owner, e = e, name = name };
            _routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string name) => _routines.RemoveAll(r => r.owner == owner && r.name == name);

        static void Step(Routine r)
        {
            bool _more;
            try { _more = r.e.MoveNext(); }
            catch (Exception e) { Console.WriteLine(e); _more = false; }
            if (!_more) { _routines.Remove(r); return; }
            r.frame = _frame;
            r.wake = r.e.Current is WaitForSeconds w ? _time + w._seconds : 0;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) => _seconds = seconds;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static void LoadLevel(string name) => Engine._load = name;
        /// <summary>
        /// Quit prints and sets Engine.quit for the example loop, and OpenURL only prints the
        /// address, whereas Unity closes the player and opens the address.
        /// </summary>
        public static void Quit() { Console.WriteLine("quit"); Engine.quit = true; }
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
    public enum KeyCode { Escape }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1f;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => Engine.touch.HasValue ? 1 : 0;
        public static bool GetKeyDown(KeyCode key) => Engine._keyNow == key;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine._mouseNow;
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0f;
        /// <summary>
        /// There is never more than one touch, and the index is ignored, unlike Unity, which throws
        /// for an index past touchCount; GetMouseButtonDown reports only button 0.
        /// </summary>
        public static Touch GetTouch(int index) => new Touch { position = Engine.touch.Value };
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity reports the real window size.
        /// </summary>
        public const int width = 1280, height = 720;
    }

    public static class Random
    {
        static System.Random _rng = new System.Random();
        /// <summary>
        /// Write-only here, while Unity's seed can also be read.
        /// </summary>
        public static int seed { set => _rng = new System.Random(value); }
        public static int Range(int min, int max) => _rng.Next(min, max);
        /// <summary>
        /// Never returns max because NextDouble stays below 1, unlike Unity, whose float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)_rng.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // playerprefs.txt in the current directory, one "key<TAB>value" a line
    public static class PlayerPrefs
    {
        const string FILE = "playerprefs.txt";

        static Dictionary<string, string> Read() => File.Exists(FILE)
            ? File.ReadAllLines(FILE).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => Read().TryGetValue(key, out var v) ? v : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void SetString(string key, string value)
        {
            var d = Read();
            d[key] = value;
            // Every set rewrites the whole file at once, unlike Unity, which holds changes until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(FILE, d.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => _fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    // HttpClient honours http_proxy; the request is done when the constructor returns
    public class WWW
    {
        public string text = "", error;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            try
            {
                using var _client = new HttpClient();
                var r = form == null ? _client.GetAsync(url).Result : _client.PostAsync(url, new FormUrlEncodedContent(form._fields)).Result;
                text = r.Content.ReadAsStringAsync().Result;
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = e.GetBaseException().Message; }
        }
    }
}
