// Stand-in for the Unity engine: GameObject, a named holder of components in a Transform hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class GameObject : Object
    {
        internal static List<GameObject> s_all = new List<GameObject>();
        internal List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_dontDestroy;
        internal Transform m_transform;

        /// <summary>
        /// Here layer is a plain field that accepts any int. In Unity it is a property that logs an
        /// error for values outside 0 to 31.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            m_transform = rect ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            s_all.Add(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return m_activeSelf && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            bool now = activeInHierarchy;
            if (was == now) return;
            if (now) AwakeTree();
            else DisableTree();
        }

        // Runs Awake (once) and OnEnable for every active component under this object.
        internal void AwakeTree()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) mb.Activate();
            }
            foreach (Transform child in m_transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) child.gameObject.AwakeTree();
        }

        void DisableTree()
        {
            foreach (Component c in m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) mb.Deactivate();
            }
            foreach (Transform child in m_transform.m_children.ToArray())
                if (child.gameObject.m_activeSelf) child.gameObject.DisableTree();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
            {
                if (!type.IsInstanceOfType(m_transform)) m_transform.ReplaceWith(new RectTransform());
                return m_transform;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && activeInHierarchy) mb.Activate();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>()
        {
            List<T> res = new List<T>();
            foreach (Component c in m_components)
                if (c is T) res.Add((T)(object)c);
            return res.ToArray();
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> res = new List<T>();
            Collect(res, includeInactive);
            return res.ToArray();
        }
        void Collect<T>(List<T> res, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_components)
                if (c is T) res.Add((T)(object)c);
            foreach (Transform child in m_transform.m_children)
                child.gameObject.Collect(res, includeInactive);
        }
        /// <summary>
        /// Inactive GameObjects in the parent chain are searched too. Unity's default
        /// GetComponentInParent skips inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in s_all)
            {
                if (!go.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    if (go.m_transform.parent == null)
                    {
                        Transform t = go.m_transform.name == name.Split('/')[0] ? go.m_transform.Find(name.Substring(name.IndexOf('/') + 1)) : null;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                }
                else if (go.name == name) return go;
            }
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        /// <summary>
        /// If no script declares the method, this stub does nothing. Unity's default SendMessage
        /// option requires a receiver and logs an error when there is none.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour) ((MonoBehaviour)c).CallMessage(methodName, value);
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            GameObject clone = (GameObject)CloneShallow();
            map[this] = clone;
            clone.m_components = new List<Component>();
            s_all.Add(clone);
            clone.m_dontDestroy = false;
            foreach (Component c in m_components)
            {
                Component cc = c is MonoBehaviour ? ((MonoBehaviour)c).CloneSerialized() : (Component)c.CloneShallow();
                cc.m_gameObject = clone;
                map[c] = cc;
                clone.m_components.Add(cc);
                if (cc is Transform) { clone.m_transform = (Transform)cc; clone.m_transform.m_parent = null; clone.m_transform.m_children = new List<Transform>(); }
                if (cc is MonoBehaviour) ((MonoBehaviour)cc).ResetState();
            }
            foreach (Transform child in m_transform.m_children)
            {
                GameObject cg = child.gameObject.CloneTree(map);
                cg.m_transform.m_parent = clone.m_transform;
                clone.m_transform.m_children.Add(cg.m_transform);
            }
            return clone;
        }

        internal void MakeAsset()
        {
            s_all.Remove(this);
            foreach (Transform child in m_transform.m_children) child.gameObject.MakeAsset();
        }

        internal override void DestroyNow()
        {
            if (m_destroyed) return;
            if (activeInHierarchy) DisableTree();
            m_activeSelf = false;
            m_destroyed = true;
            foreach (Transform child in m_transform.m_children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in m_components.ToArray()) c.DestroyNow();
            if (m_transform.m_parent != null) m_transform.m_parent.m_children.Remove(m_transform);
            s_all.Remove(this);
        }
    }
}
