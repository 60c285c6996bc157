// Stand-in for the Unity engine's SceneManager: scenes are not files here; the host registers, by scene
// name, the code that creates what each scene holds, and LoadScene runs it after clearing the old scene's
// objects (those kept with DontDestroyOnLoad stay).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        string m_name;
        internal Scene(string name) { m_name = name; }
        public string name { get { return m_name; } }
    }

    public static partial class SceneManager
    {
        static Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
        static string s_active = "";

        // Host side: what the named scene holds.
        public static void RegisterScene(string sceneName, Action build) { s_builders[sceneName] = build; }

        public static Scene GetActiveScene() { return new Scene(s_active); }

        public static void LoadScene(string sceneName)
        {
            Action build;
            if (!s_builders.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject go in GameObject.s_all.ToArray())
                if (go.transform.parent == null && !go.m_dontDestroy) go.DestroyNow();
            s_active = sceneName;
            build();
        }
    }
}
