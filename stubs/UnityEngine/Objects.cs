// Stand-in for the Unity 4 engine (UnityEngine): game objects, components, transforms, messages.
// Plain behaviour only; the scene, the frames and the messages are run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 660, 661
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int _count;
        internal readonly int _id = ++_count;
        internal bool _destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }
        internal virtual bool Alive => !_destroyed;

        // Unity's destroyed object compares equal to null
        public static bool operator ==(Object a, Object b)
        {
            bool _aNull = ReferenceEquals(a, null) || !a.Alive, _bNull = ReferenceEquals(b, null) || !b.Alive;
            return _aNull || _bNull ? _aNull && _bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// The rotation argument is ignored here, while Unity gives the copy that rotation.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position);
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
        public static void DestroyObject(Object obj) => Engine.Destroy(obj, 0f);
        public static Object[] FindObjectsOfType(Type type) => Engine.SceneObjects()
            .SelectMany<GameObject, Object>(g => type == typeof(GameObject) ? new Object[] { g } : g._components.Where(type.IsInstanceOfType)).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active = true, _prefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            _components.Add(transform);
            Engine._objects.Add(this);
        }

        public bool activeSelf => _active;
        public bool activeInHierarchy => _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => Alive && !_prefab && (transform.parent == null || transform.parent.gameObject.InScene);

        public void SetActive(bool value)
        {
            _active = value;
            if (value) Engine.AwakeTree(this);
        }

        public AudioSource audio => GetComponent<AudioSource>();

        public T AddComponent<T>() where T : Component, new()
        {
            var _c = new T { gameObject = this };
            _components.Add(_c);
            Engine.AwakeTree(this);
            return _c;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy).SelectMany(g => g._components.OfType<T>()).ToArray();
        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform._children.SelectMany(c => c.gameObject.Tree()));

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        /// <summary>
        /// options is ignored: Unity logs an error when RequireReceiver finds no method to call,
        /// and this stub does not.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var _b in _components.OfType<MonoBehaviour>().ToList())
                Engine.Call(_b, methodName, value);
        }

        /// <summary>
        /// Only whole names are compared here; Unity also reads a name with slashes as a path down
        /// the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.SceneObjects().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.audio;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Alive => !_destroyed && gameObject.Alive;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StartCoroutine(string methodName, object value = null) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Invoke(this, Engine.Method(GetType(), methodName), value), methodName);
        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        public Vector3 localPosition, localScale = Vector3.one;

        // 부모를 바꿔도 월드 위치와 크기는 그대로
        public Transform parent
        {
            get => _parent;
            set
            {
                Vector3 _pos = position, _scale = lossyScale;
                _parent?._children.Remove(this);
                _parent = value;
                value?._children.Add(this);
                localScale = Div(_scale, value == null ? Vector3.one : value.lossyScale);
                position = _pos;
            }
        }

        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent == null ? value : Div(value - _parent.position, _parent.lossyScale);
        }

        /// <summary>
        /// The step is added along world axes; Unity's default Space.Self first turns it by the
        /// rotation, which this stub lacks.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        /// <summary>
        /// Only direct children are matched, by whole name; Unity also follows a path with slashes.
        /// </summary>
        public Transform Find(string name) => _children.FirstOrDefault(c => c.name == name);
        public IEnumerator GetEnumerator() => _children.ToList().GetEnumerator();

        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
    }

    // box trigger: size in local units, scaled by the transform
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    // no device: keeps its state only
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        internal bool _playing;
        public void Play() => _playing = true;
        public void Stop() => _playing = false;
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    // blank placeholders with a name
    public class AudioClip : Object { }
    public class Texture : Object { }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        /// <summary>
        /// Only pixelInset is tested, unlike Unity, which also offsets the rect by the transform's
        /// viewport position.
        /// </summary>
        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }
}
