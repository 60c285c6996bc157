// Stand-in for the Unity engine's UnityEngine.Events: listener lists invoked in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        internal List<Delegate> m_calls = new List<Delegate>();
        public void RemoveAllListeners() { m_calls.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { m_calls.Add(call); }
        public void RemoveListener(UnityAction call) { m_calls.Remove(call); }
        public void Invoke() { foreach (Delegate d in m_calls.ToArray()) ((UnityAction)d)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { m_calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { m_calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in m_calls.ToArray()) ((UnityAction<T0>)d)(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { m_calls.Add(call); }
        /// <summary>
        /// Unlike Unity's two-argument UnityEvent, this one has no RemoveListener. A listener added
        /// here stays until RemoveAllListeners.
        /// </summary>
        public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in m_calls.ToArray()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
    }
}
