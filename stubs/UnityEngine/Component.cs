// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour. Messages (Awake, OnEnable,
// Start, Update, LateUpdate, OnDisable, OnDestroy, ...) are found by reflection; coroutines and Invoke
// are run by EngineHost.Tick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.m_transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            // Destroying the Transform here destroys its whole GameObject. Unity refuses to
            // destroy a Transform component: it logs an error and leaves the object alone.
            if (this is Transform && !m_gameObject.m_destroyed) { m_gameObject.DestroyNow(); return; }
            MonoBehaviour mb = this as MonoBehaviour;
            if (mb != null) mb.Shutdown();
            m_gameObject.m_components.Remove(this);
            m_destroyed = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                MonoBehaviour mb = this as MonoBehaviour;
                if (mb == null || !m_gameObject.activeInHierarchy) return;
                if (value) mb.Activate();
                else mb.CallMessage("OnDisable", null);
            }
        }
        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject.activeInHierarchy; } }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal bool m_done;
        internal MonoBehaviour m_owner;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public partial class AsyncOperation : YieldInstruction
    {
        internal bool m_isDone;
        public virtual bool isDone { get { return m_isDone; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        static Dictionary<string, MethodInfo> s_messages = new Dictionary<string, MethodInfo>();
        internal bool m_awoken, m_started;
        internal List<Coroutine> m_coroutines = new List<Coroutine>();
        internal List<KeyValuePair<string, float[]>> m_invokes = new List<KeyValuePair<string, float[]>>();

        internal static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (s_messages.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            }
            s_messages[key] = m;
            return m;
        }

        // Calls a message if the script declares it; a coroutine message is started as a coroutine.
        internal object CallMessage(string name, object arg)
        {
            MethodInfo m = FindMessage(GetType(), name);
            if (m == null) return null;
            object res;
            try
            {
                res = m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
            if (res is IEnumerator) StartCoroutine((IEnumerator)res);
            return res;
        }

        internal void Activate()
        {
            if (!m_awoken) { m_awoken = true; CallMessage("Awake", null); }
            if (m_destroyed || !m_enabled || !m_gameObject.activeInHierarchy) return;
            CallMessage("OnEnable", null);
        }

        internal void Deactivate()
        {
            if (m_enabled && m_awoken) CallMessage("OnDisable", null);
            m_coroutines.Clear();
        }

        internal void Shutdown()
        {
            if (m_gameObject.activeInHierarchy && m_enabled && m_awoken) CallMessage("OnDisable", null);
            if (m_awoken) CallMessage("OnDestroy", null);
            m_coroutines.Clear();
            m_invokes.Clear();
        }

        internal void ResetState()
        {
            m_awoken = m_started = false;
            m_coroutines = new List<Coroutine>();
            m_invokes = new List<KeyValuePair<string, float[]>>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // This stub starts the coroutine even when the GameObject is inactive. Unity logs an
            // error and returns null in that case.
            if (routine == null) throw new NullReferenceException("routine is null");
            Coroutine co = new Coroutine();
            co.m_owner = this;
            co.m_stack.Push(routine);
            m_coroutines.Add(co);
            EngineHost.Step(co);
            return co;
        }
        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            routine.m_done = true;
            m_coroutines.Remove(routine);
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_coroutines) co.m_done = true;
            m_coroutines.Clear();
        }

        public void Invoke(string methodName, float time) { m_invokes.Add(new KeyValuePair<string, float[]>(methodName, new float[] { Time.time + time, -1f })); }
        /// <summary>
        /// This stub never checks repeatRate. A negative rate makes a one-shot call, and a rate of
        /// zero fires on every Tick. Unity throws for a rate of 0.00001 or less.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { m_invokes.Add(new KeyValuePair<string, float[]>(methodName, new float[] { Time.time + time, repeatRate })); }
        public void CancelInvoke() { m_invokes.Clear(); }
        public void CancelInvoke(string methodName) { m_invokes.RemoveAll(p => p.Key == methodName); }
        public bool IsInvoking(string methodName) { return m_invokes.Exists(p => p.Key == methodName); }
        public bool IsInvoking() { return m_invokes.Count > 0; }
    }
}
