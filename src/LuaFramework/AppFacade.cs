using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Keeps the framework's managers by name, as components of the "GameManager" object.
    /// </summary>
    public class AppFacade
    {
        static AppFacade instance;
        Dictionary<string, Manager> managers = new Dictionary<string, Manager>();

        public static AppFacade Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AppFacade();
                }
                return instance;
            }
        }

        public GameObject AppGameManager
        {
            get
            {
                GameObject go = GameObject.Find("GameManager");
                if (go == null)
                {
                    go = new GameObject("GameManager");
                    GameObject.DontDestroyOnLoad(go);
                }
                return go;
            }
        }

        /// <summary>
        /// Gets the named manager, adding it to the GameManager object if it isn't there yet.
        /// </summary>
        public T AddManager<T>(string name) where T : Manager
        {
            Manager m;
            if (managers.TryGetValue(name, out m) && m != null)
            {
                return (T)m;
            }
            GameObject go = AppGameManager;
            T t = go.GetComponent<T>();
            if (t == null)
            {
                t = go.AddComponent<T>();
            }
            managers[name] = t;
            return t;
        }

        public T GetManager<T>(string name) where T : Manager
        {
            Manager m;
            return managers.TryGetValue(name, out m) && m != null ? (T)m : null;
        }

        /// <summary>
        /// Forgets the managers met so far; the next AddManager finds them again.
        /// </summary>
        public static void Flush()
        {
            if (instance != null)
            {
                instance.managers.Clear();
            }
        }
    }
}
