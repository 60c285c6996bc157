// The host's side of the engine stand-in: what the Unity player loop does. The start (player/) and the
// tests run frames with Tick(dt), and end the game with Quit().
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        public static bool quitRequested;
        static List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();

        internal static void QueueDestroy(Object obj, float when) { s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, when)); }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> res = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.s_all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.m_enabled && mb.m_awoken) res.Add(mb);
                }
            }
            return res;
        }

        static bool Alive(MonoBehaviour mb) { return !mb.m_destroyed && mb.m_enabled && mb.m_gameObject.activeInHierarchy; }

        // One frame: OnApplicationPause(false) and Start (first time, as Unity does at a script's start), Update, Invoke, coroutines, LateUpdate, OnGUI (a GUI button the host pressed answers in this frame only), then the frame's destroys.
        public static void Tick(float dt)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += dt;
            Time.frameCount++;

            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
                if (!mb.m_started && Alive(mb)) { mb.m_started = true; mb.CallMessage("OnApplicationPause", false); mb.CallMessage("Start", null); }
            Physics.Simulate();
            foreach (MonoBehaviour mb in live)
                if (Alive(mb)) mb.CallMessage("Update", null);
            foreach (MonoBehaviour mb in live)
            {
                foreach (KeyValuePair<string, float[]> inv in mb.m_invokes.ToArray())
                {
                    if (!Alive(mb) || inv.Value[0] > Time.time || !mb.m_invokes.Contains(inv)) continue;
                    if (inv.Value[1] < 0f) mb.m_invokes.Remove(inv);
                    else inv.Value[0] += inv.Value[1];
                    mb.CallMessage(inv.Key, null);
                }
                foreach (Coroutine co in mb.m_coroutines.ToArray())
                    if (Alive(mb)) Step(co);
            }
            Animator.PlayAll(Time.deltaTime);
            foreach (MonoBehaviour mb in live)
                if (Alive(mb)) mb.CallMessage("LateUpdate", null);
            foreach (MonoBehaviour mb in live)
                if (Alive(mb)) mb.CallMessage("OnGUI", null);
            GUILayout.pressed = null;

            foreach (KeyValuePair<Object, float> d in s_destroyQueue.ToArray())
            {
                if (d.Value > Time.time) continue;
                s_destroyQueue.Remove(d);
                Object.DestroyImmediate(d.Key);
            }
        }

        // Advances a coroutine when what it waits for is over; nested enumerators run on its stack.
        internal static void Step(Coroutine co)
        {
            while (!co.m_done)
            {
                object w = co.m_wait;
                if (w is int && (int)w >= Time.frameCount) return;
                if (w is float && (float)w > Time.time) return;
                if (w is Coroutine && !((Coroutine)w).m_done) return;
                if (w is AsyncOperation && !((AsyncOperation)w).isDone) return;
                co.m_wait = null;

                IEnumerator top = co.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    co.m_stack.Clear();
                }
                if (!more)
                {
                    if (co.m_stack.Count > 0) co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { co.m_done = true; co.m_owner.m_coroutines.Remove(co); }
                    continue;
                }
                object y = top.Current;
                // WaitForEndOfFrame is treated the same as yield null here, so the coroutine
                // resumes in the next frame's coroutine pass. Unity resumes it at the end of the
                // same frame, after rendering.
                if (y == null || y is WaitForEndOfFrame) { co.m_wait = Time.frameCount; return; }
                if (y is WaitForSeconds) { co.m_wait = Time.time + ((WaitForSeconds)y).m_Seconds; return; }
                if (y is Coroutine || y is AsyncOperation) { co.m_wait = y; continue; }
                if (y is IEnumerator) { co.m_stack.Push((IEnumerator)y); continue; }
                co.m_wait = Time.frameCount;
                return;
            }
        }

        public static void Quit()
        {
            foreach (GameObject go in GameObject.s_all.ToArray())
                foreach (Component c in go.m_components.ToArray())
                    if (c is MonoBehaviour) ((MonoBehaviour)c).CallMessage("OnApplicationQuit", null);
            quitRequested = true;
        }

        // Tests start from an empty world.
        public static void Clear()
        {
            foreach (GameObject go in GameObject.s_all.ToArray())
                if (go.transform.parent == null) go.DestroyNow();
            s_destroyQueue.Clear();
        }
    }
}
