// Stand-in for the Unity engine (UnityEngine): a plain replacement of the objects, components and the
// frame loop that src/ calls, with no rendering and no physics. The host (example/, tests/) builds the
// objects of a scene, sets their fields and runs frames with Host.Frame; contacts, clicks and the
// editor's passes reach the scripts through SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private string m_name;
        internal bool m_destroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public static implicit operator bool(Object obj) { return obj != null && !obj.m_destroyed; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Awake and OnEnable of the copy wait for the next Host.Frame here, whereas Unity runs
        /// them inside Instantiate.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = GameObject.Clone(original as GameObject ?? ((Component)(Object)original).gameObject, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Host.s_destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).m_keep = true;
        }

        /// <summary>Host: the first component of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Component
        {
            return Host.s_objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true;
        internal bool m_keep;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.s_objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy
        {
            get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Awake and OnEnable of the new component run only at the next Host.Frame in this stub,
        /// unlike Unity, which runs them inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!need.requiredType.IsAbstract && GetComponent(need.requiredType) == null) AddComponent(need.requiredType);
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            m_components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        internal Component GetComponent(Type type) { return m_components.FirstOrDefault(type.IsInstanceOfType); }

        /// <summary>
        /// Searches inactive children too, unlike Unity's default GetComponentInChildren, which
        /// returns only components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.m_children)
            {
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>OnEnable / OnDisable reach each behaviour whose active-in-hierarchy changes.</summary>
        public void SetActive(bool value)
        {
            List<MonoBehaviour> live = Behaviours().Where(b => b.Live).ToList();
            m_active = value;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.Live != live.Contains(b)))
            {
                b.Send(b.Live ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Host: calls the named method of every script on this object, as physics, clicks and the editor do.</summary>
        public void SendMessage(string methodName) { SendToAll(methodName); }

        /// <summary>
        /// Unlike Unity, this reaches inactive objects and scripts not yet awake, and it passes
        /// over a method that no script has without the error Unity logs.
        /// </summary>
        public void SendMessage(string methodName, object value) { SendToAll(methodName, value); }

        private void SendToAll(string methodName, params object[] args)
        {
            foreach (MonoBehaviour b in m_components.OfType<MonoBehaviour>().ToList()) b.Send(methodName, args);
        }

        internal IEnumerable<MonoBehaviour> Behaviours()
        {
            return m_components.OfType<MonoBehaviour>().Concat(transform.m_children.SelectMany(c => c.gameObject.Behaviours())).ToList();
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            copy.m_active = source.m_active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.m_components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone shares every reference field with the source, so the copy's
                // fields still point at the original's objects and lists. Unity's Instantiate
                // deep-copies serialized fields and points references inside the cloned hierarchy
                // at the copies. Only local position and scale reach the new transform, so a
                // cloned child's rotation is reset, where Unity keeps it.
                Component clone = (Component)component.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) b.m_awake = b.m_started = false;
                copy.m_components.Add(clone);
            }
            foreach (Transform child in source.transform.m_children.ToList()) Clone(child.gameObject, copy.transform);
            return copy;
        }

        internal void DestroyNow()
        {
            // No OnDestroy is sent here, though Unity sends it to each awakened script of a
            // destroyed object.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.Live)) b.Send("OnDisable");
            if (transform.parent != null) transform.parent.m_children.Remove(transform);
            MarkDestroyed();
        }

        internal void MarkDestroyed()
        {
            m_destroyed = true;
            Host.s_objects.Remove(this);
            foreach (Component c in m_components) c.m_destroyed = true;
            foreach (Transform child in transform.m_children) child.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found == null && transform.parent != null ? transform.parent.GetComponentInParent<T>() : found;
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                MonoBehaviour b = this as MonoBehaviour;
                bool was = b != null && b.Live;
                m_enabled = value;
                if (b != null && b.Live != was) b.Send(was ? "OnDisable" : "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake;
        internal bool m_started;

        internal bool Live { get { return m_awake && enabled && !m_destroyed && gameObject.activeInHierarchy; } }

        /// <summary>Runs the routine up to its first yield at once, then a step a frame when its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine) { new Coroutine(this, routine).Step(); }

        /// <summary>Calls a message (Awake, Update, OnTriggerEnter2D, ...) by name, private or inherited; an error is logged, as Unity does.</summary>
        internal void Send(string message, params object[] args)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                if (method == null) continue;
                try
                {
                    if (method.Invoke(this, args) is IEnumerator routine) StartCoroutine(routine);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }
    }

    internal class Coroutine
    {
        internal static readonly List<Coroutine> s_running = new List<Coroutine>();
        private readonly MonoBehaviour m_owner;
        private readonly IEnumerator m_routine;
        private float m_wakeTime;
        private int m_wakeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_owner = owner;
            m_routine = routine;
        }

        internal void Step()
        {
            s_running.Remove(this);
            try
            {
                if (!m_routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            WaitForSeconds wait = m_routine.Current as WaitForSeconds;
            m_wakeTime = wait == null ? 0f : Time.time + wait.m_seconds;
            m_wakeFrame = Host.s_frame + 1;
            s_running.Add(this);
        }

        /// <summary>Coroutines stop with their object.</summary>
        internal static void StepAll()
        {
            foreach (Coroutine c in s_running.ToList())
            {
                if (c.m_owner.m_destroyed || !c.m_owner.gameObject.activeInHierarchy) s_running.Remove(c);
                else if (Host.s_frame >= c.m_wakeFrame && Time.time >= c.m_wakeTime - Host.Epsilon) c.Step();
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_children = new List<Transform>();
        private Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Transform parent { get { return m_parent; } }

        /// <summary>A child's position is its parent's plus its local one.</summary>
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, whereas Unity's world position applies
            // both.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        /// <summary>Keeps the world position, as Unity's SetParent does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (m_parent != null) m_parent.m_children.Remove(this);
            m_parent = newParent;
            if (newParent != null) newParent.m_children.Add(this);
            position = world;
        }
    }

    /// <summary>The host's side of the engine: runs frames, and clears everything between runs.</summary>
    public static class Host
    {
        internal const float Epsilon = 1e-4f;
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> s_destroys = new List<KeyValuePair<Object, float>>();
        internal static int s_frame;

        /// <summary>One frame: a pending scene load, Awake and OnEnable of new components, Start, tweens and
        /// timers, Update, coroutines, LateUpdate, due Destroys.</summary>
        public static void Frame(float deltaTime = 1f / 30)
        {
            s_frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            SceneManager.LoadPending();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.m_awake && b.gameObject.activeInHierarchy))
            {
                b.m_awake = true;
                b.Send("Awake");
                if (b.Live) b.Send("OnEnable");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.Live && !b.m_started))
            {
                b.m_started = true;
                b.Send("Start");
            }
            DG.Tweening.Tween.UpdateAll(deltaTime);
            vp_Timer.UpdateAll();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.m_started)) if (b.Live) b.Send("Update");
            Coroutine.StepAll();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.m_started)) if (b.Live) b.Send("LateUpdate");
            foreach (KeyValuePair<Object, float> due in s_destroys.Where(d => d.Value <= Time.time + Epsilon).ToList())
            {
                s_destroys.Remove(due);
                if (due.Key is GameObject go) go.DestroyNow();
                due.Key.m_destroyed = true;
            }
            Input.keysDown.Clear();
        }

        /// <summary>Frames until the given time has passed.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 30)
        {
            for (float end = Time.time + seconds; Time.time < end - Epsilon;) Frame(deltaTime);
        }

        /// <summary>Every object, scene, tween, timer, Time, Input and stored setting gone: an empty scene.</summary>
        public static void Clear()
        {
            foreach (GameObject o in s_objects.ToList()) o.MarkDestroyed();
            s_destroys.Clear();
            Coroutine.s_running.Clear();
            DG.Tweening.Tween.s_tweens.Clear();
            vp_Timer.s_timers.Clear();
            SceneManager.Clear();
            Time.time = Time.deltaTime = 0f;
            Input.mousePosition = Vector3.zero;
            Input.heldButtons.Clear();
            Input.keysDown.Clear();
            PlayerPrefs.s_ints.Clear();
            Gizmos.drawn.Clear();
            Application.openedURL = null;
            Application.systemLanguage = SystemLanguage.English;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return s_objects.ToList().SelectMany(o => o.m_components.OfType<MonoBehaviour>()).ToList();
        }
    }
}
