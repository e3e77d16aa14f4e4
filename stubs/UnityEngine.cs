// Plain stand-in for the Unity engine's objects and components (Unity cannot run here): only the members
// the game's scripts call, with the behaviour they count on (see shared/DESIGN.md). Nothing is drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// A destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Player.pendingDestroy.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Component c)
            {
                GameObject copy = Player.Copy(c.gameObject);
                return (T)(Object)copy.components[c.gameObject.components.IndexOf(c)];
            }
            // An Object that is neither a GameObject nor a Component fails this cast in this stub;
            // Unity's Instantiate clones any Object.
            return (T)(Object)Player.Copy((GameObject)(Object)original);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Player.SceneObjects(true))
            {
                T found = go.GetComponent<T>();
                if (found) return found;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isPrefab;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject() : this("New Game Object") { }

        /// Made in the open scene, as a root.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Player.Roots.Add(this);
        }

        public bool activeSelf { get { return active; } }

        /// Active itself and all its parents, and part of the open scene (a prefab never is).
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; ; t = t.parent)
                {
                    if (!t.gameObject.active || t.gameObject.destroyed) return false;
                    if (t.parent is null) return !t.gameObject.isPrefab;
                }
            }
        }

        /// The first activation of an object in the scene runs Awake.
        public void SetActive(bool value)
        {
            active = value;
            Player.Activate(this);
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Player.Activate(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public Collider collider { get { return GetComponent<Collider>(); } }

        /// A message to every script on this object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) Player.Send(b, methodName, value);
        }

        /// An active object by name, or by a path such as "a/b/c".
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Player.SceneObjects(true))
            {
                Transform t = go.transform;
                int i = path.Length - 1;
                while (i >= 0 && !(t is null) && t.gameObject.name == path[i]) { t = t.parent; i--; }
                if (i < 0) return go;
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in Player.SceneObjects(true))
                if (go.tag == tag) found.Add(go);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Collider collider { get { return gameObject.collider; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    /// Positions are the parent's position plus the local position times the parent's scale; rotation is not applied to them.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 lossyScale
        {
            get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set { localPosition = parentTransform is null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale); }
        }

        static Vector3 Divide(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x == 0 ? v.x : v.x / s.x, s.y == 0 ? v.y : v.y / s.y, s.z == 0 ? v.z : v.z / s.z);
        }

        /// Setting it keeps the world position and scale.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (ReferenceEquals(value, parentTransform)) return;
                Vector3 worldPosition = position, worldScale = lossyScale;
                if (parentTransform is null) { Player.Roots.Remove(gameObject); Player.prefabs.Remove(gameObject); }
                else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is null) Player.Roots.Add(gameObject);
                else value.children.Add(this);
                position = worldPosition;
                localScale = Divide(worldScale, value is null ? Vector3.one : value.lossyScale);
                Player.Activate(gameObject);
            }
        }

        /// Keeps the local values, as Instantiate does for the copied children.
        internal void SetParentRaw(Transform value)
        {
            parentTransform = value;
            value.children.Add(this);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// A direct child by name, or a path of children; inactive children too.
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.gameObject.name == part) { next = child; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    /// The UI camera, orthographic: a world unit is half the screen's height.
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 pixel)
        {
            // Fixed at one world unit per half screen height in this stub; Unity's
            // ScreenToWorldPoint follows the camera's own size and projection.
            float unit = 2f / Screen.height;
            return transform.position + new Vector3((pixel.x - Screen.width / 2f) * unit, (pixel.y - Screen.height / 2f) * unit, 0);
        }

        public Ray ScreenPointToRay(Vector3 pixel) { return new Ray(ScreenToWorldPoint(pixel), Vector3.forward); }
    }

    /// Nothing is heard: it keeps its settings and whether it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public bool playOnAwake;
        public float volume = 1;
        [SerializeField] bool playing;
        internal bool awoken;
        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// In this stub isPlaying stays true until Stop, even when the object is inactive or a clip
        /// would have ended; Unity turns it false in both cases.
        /// </summary>
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    /// Remembers the last trigger.
    public class Animator : Behaviour
    {
        public string trigger;
        public void SetTrigger(string name) { trigger = name; }
    }

    /// Art and sound are names only.
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int startFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        /// Runs to its first yield at once; `yield return null` waits a frame, WaitForSeconds scaled time.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            if (Player.Step(co)) Player.coroutines.Add(co);
            return co;
        }
    }
}
