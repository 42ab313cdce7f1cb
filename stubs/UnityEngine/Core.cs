// Stand-in for the Unity engine (not rebuilt): objects, components, behaviours and transforms,
// with only the members the scripts call, and the engine's own loop in Engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj, float t = 0f)
        {
            if (t > 0f) { Engine.After(t, null, () => Destroy(obj)); return; }
            // Destroy with no delay marks and removes the object at once; Unity defers destruction
            // until after the current Update loop, so in this stub the object vanishes mid-frame.
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj is GameObject go) { Engine.objects.Remove(go); go.components.ForEach(k => k.destroyed = true); }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.ActiveComponents().OfType<T>().FirstOrDefault();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Copies each component shallowly and no children; Unity's Instantiate also clones the
            // child hierarchy and points references to the original's own objects and components
            // at the copies.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag, with no parent check; Unity calls OnEnable or OnDisable at once and
        /// also honours parents, while here OnEnable waits for the next Engine.Step.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }

        /// <summary>Calls the method on every script of this object, disabled ones too, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) received |= b.Call(methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeSelf; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, wasEnabled, started;

        public static void print(object message) { Debug.Log(message); }
        public void Invoke(string methodName, float time) { Engine.After(time, this, () => Call(methodName)); }
        /// <summary>
        /// Unlike Unity, the routine keeps running after its object is deactivated; it stops only
        /// when the owner is destroyed.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }

        internal bool Call(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The engine's own part, not Unity's API: the loaded scene's objects, the scenes the start
    /// registers, frames, the clock for Invoke, coroutines and delayed Destroy, and scene loading.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        public static string sceneName;
        internal static string pendingScene;
        static readonly List<(float time, Object owner, System.Action run)> timers = new List<(float, Object, System.Action)>();

        public static void Load(string name)
        {
            objects.ToList().ForEach(o => Object.Destroy(o));
            timers.Clear();
            pendingScene = null;
            sceneName = name;
            scenes[name]();
        }

        public static void Step()
        {
            var live = ActiveComponents().OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; b.Call("Awake"); }
            foreach (var b in live)
            {
                bool on = b.isActiveAndEnabled;
                if (on && !b.wasEnabled) b.Call("OnEnable");
                b.wasEnabled = on;
            }
            foreach (var b in live.Where(b => b.isActiveAndEnabled && !b.started)) { b.started = true; b.Call("Start"); }
            foreach (var b in live.Where(b => b.isActiveAndEnabled)) b.Call("Update");
            Time.time += Time.deltaTime;
            foreach (var t in timers.Where(t => t.time <= Time.time).ToList())
            {
                timers.Remove(t);
                if (t.owner == null || !t.owner.destroyed) t.run();
            }
            if (pendingScene != null) Load(pendingScene);
        }

        /// <summary>The components of active objects, enabled or not.</summary>
        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components);
        }

        internal static void After(float seconds, Object owner, System.Action run)
        {
            timers.Add((Time.time + seconds, owner, run));
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) After((routine.Current as WaitForSeconds)?.seconds ?? 0f, owner, () => Resume(owner, routine));
        }
    }
}
