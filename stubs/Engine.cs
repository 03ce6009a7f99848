// Stand-in for the Unity engine's core (namespaces UnityEngine, UnityEngine.SceneManagement), not
// Unity itself: objects and components, the message lifecycle (Awake, OnEnable, Start, Update,
// OnDisable), coroutines, time, input, scenes and PlayerPrefs, with only the members that the
// game's scripts call. Engine, at the end, is the host's side: scene builders, the frame loop, keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>
        /// Only this bool conversion treats a destroyed object as gone; == null here compares
        /// references. Unity, by contrast, overloads == so that a destroyed object also equals
        /// null.
        /// </summary>
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public override string ToString() => name;

        /// <summary>
        /// Only a GameObject can be copied in this stub, and a component original fails. Unity also
        /// accepts a component, copying its object and returning the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(original as GameObject, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = Instantiate(original);
            (clone as GameObject).transform.position = position;
            (clone as GameObject).transform.rotation = rotation;
            return clone;
        }

        /// <summary>
        /// Only a GameObject is removed here. A component passed in becomes a null entry that is
        /// skipped, whereas Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.doomed.Add((obj as GameObject, Engine.time + t));

        public static Object FindObjectOfType(Type type) =>
            Engine.Live().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            if (component is Behaviour b) Engine.Enable(b);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>() => Engine.Tree(this, true).SelectMany(g => g.components.OfType<T>()).ToArray();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Switch(this, !was);
        }

        /// <summary>
        /// A message that no script on the object defines is silently ignored here. Unity, by
        /// default, logs an error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// The name must match exactly; Unity's Find also accepts a path separated by slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);

        internal Component Copy(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            // Fields are copied shallowly, so a field that points at the original's own objects
            // still points there. Unity instead redirects such references to the matching parts of
            // the copy.
            if (copy is Behaviour b) b.awake = b.live = b.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awake, live, started;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (value) Engine.Enable(this); else Engine.Disable(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Step(new Coroutine { owner = this, steps = routine });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal double wake;
        internal int frame;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            var (pos, rot, was) = (position, rotation, gameObject.activeInHierarchy);
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays) (position, rotation) = (pos, rot);
            if (was != gameObject.activeInHierarchy) Engine.Switch(gameObject, !was);
        }
    }

    public class RectTransform : Transform { }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.scenes.FindIndex(s => s.name == loadedLevelName);
        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) => Engine.Request(name);
        /// <summary>
        /// An index with no registered scene loads an empty scene named # plus the index, for
        /// example "#7". Unity reports an error instead.
        /// </summary>
        public static void LoadLevel(int index) => Engine.Request(index >= 0 && index < Engine.scenes.Count ? Engine.scenes[index].name : "#" + index);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Nothing closes: the request is only logged and recorded in QuitAsked, which the host
            // loop reads.
            Engine.QuitAsked = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL " + url);
            Engine.OpenedUrl = url;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Nothing is written, so values last only for the process. Unity stores them on the
        /// device.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>The host's side of the engine: not Unity's API.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<(GameObject obj, double at)> doomed = new List<(GameObject, double)>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static double time;
        static int frame;
        static bool inFrame;
        static string pendingScene;

        /// <summary>Traces of what the game asked of the device: nothing is quit or opened.</summary>
        public static bool QuitAsked;
        public static string OpenedUrl;

        /// <summary>Registers a scene's builder; build indexes follow the order of registration.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Press(KeyCode key) => pressed.Add(key);

        public static void Run(float seconds)
        {
            for (double t = 0; t < seconds - 1e-6; t += 0.02) Frame();
        }

        public static void Frame(float seconds = 0.02f)
        {
            inFrame = true;
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            var all = objects.SelectMany(g => g.components).OfType<Behaviour>().ToList();
            foreach (var b in all)
            {
                if (!b.live || b.started) continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in all) if (b.live && b.started) Call(b, "Update");
            foreach (var r in routines.ToList()) if (!r.stopped && r.frame < frame && time >= r.wake - 1e-5) Step(r);
            foreach (var d in doomed.ToList())
            {
                if (time < d.at - 1e-5) continue;
                doomed.Remove(d);
                DestroyNow(d.obj);
            }
            down.Clear();
            inFrame = false;
            if (pendingScene == null) return;
            var scene = pendingScene;
            pendingScene = null;
            Load(scene);
        }

        public static void Reset()
        {
            while (objects.Count > 0) DestroyNow(objects[0]);
            scenes.Clear();
            doomed.Clear();
            routines.Clear();
            PlayerPrefs.DeleteAll();
            pressed.Clear();
            (Time.timeScale, time, frame, pendingScene, Application.loadedLevelName) = (1f, 0, 0, null, "");
            (QuitAsked, OpenedUrl) = (false, null);
            MoPubAds.Forget();
            GoogleAnalyticsV4.instance = null;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy).ToList();

        /// <summary>The object and its descendants; with activeOnly, only those whose own flags are on below it.</summary>
        internal static List<GameObject> Tree(GameObject root, bool activeOnly)
        {
            var found = new List<GameObject> { root };
            for (int i = 0; i < found.Count; i++)
                found.AddRange(found[i].transform.children.Select(c => c.gameObject).Where(g => g.activeSelf || !activeOnly));
            return found;
        }

        internal static void Switch(GameObject root, bool on)
        {
            foreach (var b in Tree(root, true).SelectMany(g => g.components).OfType<Behaviour>().ToList())
            {
                if (on) { Enable(b); continue; }
                Disable(b);
                foreach (var r in routines.Where(r => r.owner == b).ToList()) Stop(r);
            }
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.gameObject.activeInHierarchy) return;
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake");
            }
            if (!b.enabled || b.live || !b.gameObject.activeInHierarchy) return;
            b.live = true;
            Call(b, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }

        /// <summary>Calls a message by name, public or private, as Unity does; a script's exception is logged.</summary>
        internal static void Call(Behaviour b, string name, object arg = null)
        {
            var method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        /// <summary>Runs a coroutine to its next yield and says when it may go on.</summary>
        internal static Coroutine Step(Coroutine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.steps.MoveNext() || r.stopped) return r;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return r;
            }
            r.wake = time + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
            return r;
        }

        static void Stop(Coroutine r)
        {
            r.stopped = true;
            routines.Remove(r);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent ? original.name : original.name + "(Clone)") { tag = original.tag, layer = original.layer, active = false };
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = parent ? original.transform.localPosition : original.transform.position;
            copy.transform.localRotation = parent ? original.transform.localRotation : original.transform.rotation;
            copy.components.AddRange(original.components.Where(c => !(c is Transform)).Select(c => c.Copy(copy)));
            foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform);
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static void DestroyNow(GameObject root)
        {
            if (!root) return;
            root.SetActive(false);
            foreach (var g in Tree(root, false))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            root.transform.parent?.children.Remove(root.transform);
        }

        internal static void Request(string name)
        {
            if (inFrame) pendingScene = name;
            else Load(name);
        }

        static void Load(string name)
        {
            foreach (var g in objects.Where(g => !g.transform.parent).ToList()) DestroyNow(g);
            doomed.Clear();
            Application.loadedLevelName = name;
            var build = scenes.Find(s => s.name == name).build;
            if (build != null) build();
            else Debug.Log("No builder for scene " + name + ": the scene is empty");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Request(sceneName);
    }
}
