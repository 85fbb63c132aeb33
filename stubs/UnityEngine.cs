// Stand-in for the Unity engine (UnityEngine): plain C#, no drawing and no input. Objects, components and
// transforms, and a frame driver (Engine) that runs Awake, Start, Update, coroutines and tweens as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>
        /// Copied fields here still refer to the original's objects, while Unity points references
        /// inside the copied hierarchy at the copies. Fields of other class types are not copied
        /// and keep the new component's defaults.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent) => Copy(original, parent, original.name + "(Clone)");

        static GameObject Copy(GameObject original, Transform parent, string name)
        {
            var copy = new GameObject(name);
            copy.SetActive(original.activeSelf);
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Skip(1))
            {
                Component made = copy.AddComponent(component.GetType());
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Engine.Fields | BindingFlags.DeclaredOnly))
                        if (f.FieldType.IsValueType || f.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(f.FieldType))
                            f.SetValue(made, f.GetValue(component));
            }
            foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform, child.name);
            return copy;
        }

        /// <summary>
        /// Takes effect at once here, while Unity destroys at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform) Destroy(child.gameObject);
                gameObject.transform.SetParent(null);
                gameObject.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(gameObject);
            }
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || Dead(a) && Dead(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>Unity's animation events arrive this way.</summary>
        public void SendMessage(string methodName)
        {
            // A name that no component has is skipped silently here, while Unity's default logs an
            // error when a message finds no receiver.
            foreach (Component c in components.ToList()) c.GetType().GetMethod(methodName, Engine.Fields)?.Invoke(c, null);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Matches direct child names only; Unity's Find also takes a path such as "a/b".
        /// </summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    /// <summary>The frame driver, the one part Unity itself lacks: the host calls Frame for each frame it runs.</summary>
    public static class Engine
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static double now;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();

        /// <summary>Runs a frame of that many seconds: Awake and Start of new objects, coroutines, tweens.</summary>
        public static void Frame(float seconds)
        {
            now += seconds;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Awake runs only in the next Frame here, while Unity calls it as soon as an active
            // object gets the component. No Update is called, unlike Unity, which calls it every
            // frame.
            foreach (MonoBehaviour b in live.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in live.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            Resume(wait => !(wait is WaitForEndOfFrame));
            DG.Tweening.Tweener.Tick(seconds);
            Resume(wait => wait is WaitForEndOfFrame);
        }

        /// <summary>Destroys every live object and drops running coroutines and tweens.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Object.Destroy(o);
            routines.Clear();
            DG.Tweening.Tweener.all.Clear();
        }

        static void Call(MonoBehaviour b, string method) => b.GetType().GetMethod(method, Fields, Type.EmptyTypes)?.Invoke(b, null);

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine));
        }

        static void Resume(Func<object, bool> due)
        {
            foreach (var r in routines.ToList())
            {
                // A coroutine on an inactive object only waits here, while Unity stops coroutines
                // when their object is deactivated.
                if (r.owner.destroyed) routines.Remove(r);
                else if (r.owner.gameObject.activeInHierarchy && due(r.routine.Current)
                         && !(r.routine.Current is WaitForSeconds wait && now < wait.until - 1e-4))
                {
                    routines.Remove(r);
                    Step(r.owner, r.routine);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly double until;
        public WaitForSeconds(float seconds) { until = Engine.now + seconds; }
    }

    public class WaitForEndOfFrame { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    /// <summary>Only the alpha, as nothing is drawn.</summary>
    public struct Color { public float a; }

    public static class Screen { public static int width, height; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
    public static class Application { public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }

    public static class Resources
    {
        /// <summary>Prefabs by path, registered by the host.</summary>
        public static readonly Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();

        /// <summary>
        /// A path never registered throws KeyNotFoundException, while Unity's Resources.Load
        /// returns null.
        /// </summary>
        public static Object Load(string path) => Prefabs[path];

        /// <summary>Reads Resources/PATH.txt beside the program.</summary>
        public static T Load<T>(string path) where T : TextAsset, new()
        {
            return new T { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
        }
    }

    public class TextAsset : Object { public string text; }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AudioSource : Component { public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name); }
    public class CanvasGroup : Component { public float alpha = 1; }
    public class Camera : Component { public static Camera main; }

    public static class RectTransformUtility
    {
        /// <summary>Nothing is laid out here: the local point is the screen point.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint;
            return true;
        }
    }

    /// <summary>The sign-in and leaderboard service is not rebuilt.</summary>
    public static class Social { public static void ShowLeaderboardUI() => Console.WriteLine("leaderboard opens (stand-in, no sign-in service)"); }
}
