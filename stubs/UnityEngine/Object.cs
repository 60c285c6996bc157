// Stand-in for the Unity engine (UnityEngine.Object and its lifetime rules): objects live in memory,
// a destroyed object compares equal to null, as in Unity. No renderer, no editor.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        static int s_nextId = 1;
        internal bool m_destroyed;
        int m_id = s_nextId++;
        string m_name = "";
        // Set on a thread that stands for one of the platform's own (e.g. the Java UI thread), where Unity
        // throws when an object's name is read.
        [ThreadStatic] internal static bool offMainThread;

        public virtual string name
        {
            get { if (offMainThread) throw new InvalidOperationException("get_name can only be called from the main thread."); return m_name; }
            set { m_name = value; }
        }

        public override bool Equals(object other) { return this == (other as Object); }
        public override int GetHashCode() { return m_id; }

        static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        internal virtual void DestroyNow() { m_destroyed = true; }

        // Destroy takes effect at the end of the current frame (EngineHost.Tick), as in Unity.
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineHost.QueueDestroy(obj, Time.time + t);
        }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child, its root is marked here; Unity instead warns and keeps nothing, as
            // DontDestroyOnLoad works only on root objects.
            if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return Find<T>(false); }
        // Like Unity, only active objects (and enabled-or-not components on them) are found.
        public static Object[] FindObjectsOfType(Type type) { return Find(type, false); }

        internal static T[] Find<T>(bool includeInactive) where T : Object
        {
            Object[] all = Find(typeof(T), includeInactive);
            T[] res = new T[all.Length];
            for (int i = 0; i < all.Length; i++) res[i] = (T)all[i];
            return res;
        }

        internal static Object[] Find(Type type, bool includeInactive)
        {
            List<Object> res = new List<Object>();
            foreach (GameObject go in GameObject.s_all.ToArray())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) res.Add(go);
                foreach (Component c in go.m_components)
                    if (type.IsInstanceOfType(c)) res.Add(c);
            }
            return res.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }

        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // Only a shallow copy here, so lists and other reference fields stay shared with
                // the original, while Unity copies the serialized fields.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_id = s_nextId++;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = srcGo.CloneTree(map);
            clone.name = srcGo.name + "(Clone)";
            foreach (Object o in map.Values) RemapFields(o, map);
            clone.transform.SetParent(parent, worldPositionStays);
            clone.AwakeTree();
            return original is GameObject ? clone : map[original];
        }

        // References from the copy into the copied hierarchy point at the copies, as Unity does.
        static void RemapFields(Object o, Dictionary<Object, Object> map)
        {
            if (!(o is MonoBehaviour)) return;
            // Every field is walked, not just serialized ones, and each event becomes a new empty
            // object, so inspector listeners are lost too, unlike Unity, which copies persistent
            // listeners.
            for (Type t = o.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Listeners added at run time stay with the original's event, as in Unity.
                    if (f.GetValue(o) is Events.UnityEventBase) { f.SetValue(o, Activator.CreateInstance(f.GetValue(o).GetType())); continue; }
                    Object v = f.GetValue(o) as Object;
                    Object m;
                    if ((object)v != null && map.TryGetValue(v, out m)) f.SetValue(o, m);
                }
            }
        }

        internal Object CloneShallow()
        {
            Object copy = (Object)MemberwiseClone();
            copy.m_id = s_nextId++;
            return copy;
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable runs on the new instance here, unlike Unity's CreateInstance.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
        public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type); }
    }

    public class TextAsset : Object
    {
        string m_text;
        public TextAsset(string text) { m_text = text; }
        public string text { get { return m_text; } }
    }
}
