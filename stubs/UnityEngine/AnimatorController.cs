// Stand-in for the Unity engine's animator controller asset and its playback: states with a clip length
// and animation events (sent by name to the Animator's GameObject, as Unity does), and transitions taken
// when int parameters hold given values, optionally only once the clip has ended. A state with no
// transition out loops. The host builds a controller in code, as a prefab would hold it; EngineHost.Tick
// plays every enabled Animator after Update.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class RuntimeAnimatorController : Object
    {
        internal class State
        {
            internal float length;
            internal List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
        }

        internal class Transition
        {
            internal string from, to;
            internal bool atEnd;
            internal Dictionary<string, int> conditions = new Dictionary<string, int>();
        }

        internal Dictionary<string, State> m_states = new Dictionary<string, State>();
        internal List<Transition> m_transitions = new List<Transition>();
        internal string m_default;

        // events: "time:Function", e.g. "0.4:OnLand". The first state added is the default one.
        public void AddState(string name, float length, params string[] events)
        {
            State s = new State();
            s.length = length;
            foreach (string e in events)
            {
                string[] p = e.Split(':');
                s.events.Add(new KeyValuePair<float, string>(float.Parse(p[0], System.Globalization.CultureInfo.InvariantCulture), p[1]));
            }
            m_states[name] = s;
            if (m_default == null) m_default = name;
        }

        // from null: from any other state. conditions: "Param=value", all of which must hold.
        public void AddTransition(string from, string to, bool atEnd, params string[] conditions)
        {
            Transition t = new Transition();
            t.from = from; t.to = to; t.atEnd = atEnd;
            foreach (string c in conditions) t.conditions[c.Split('=')[0]] = int.Parse(c.Split('=')[1]);
            m_transitions.Add(t);
        }
    }

    public partial class Animator
    {
        string m_playing;
        float m_stateTime;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        internal static void PlayAll(float dt)
        {
            foreach (Animator a in Object.FindObjectsOfType<Animator>())
                if (a.enabled && a.runtimeAnimatorController != null) a.Advance(dt * a.speed);
        }

        void Advance(float dt)
        {
            RuntimeAnimatorController c = runtimeAnimatorController;
            if (m_state == null) m_state = c.m_default;
            if (m_state != m_playing) { m_playing = m_state; m_stateTime = 0f; }
            RuntimeAnimatorController.State s;
            if (!c.m_states.TryGetValue(m_state, out s)) return;
            float from = m_stateTime;
            m_stateTime += dt;
            foreach (KeyValuePair<float, string> e in s.events)
                if (e.Key >= from && e.Key < m_stateTime && m_playing == m_state) gameObject.SendMessage(e.Value);
            foreach (RuntimeAnimatorController.Transition t in c.m_transitions)
            {
                if ((t.from == null ? t.to == m_state : t.from != m_state) || (t.atEnd && m_stateTime < s.length)) continue;
                bool ok = true;
                foreach (KeyValuePair<string, int> p in t.conditions) ok &= GetInteger(p.Key) == p.Value;
                if (ok) { m_state = m_playing = t.to; m_stateTime = 0f; return; }
            }
            if (m_stateTime >= s.length && s.length > 0f) m_stateTime -= s.length;
        }
    }
}
