// Stand-in for the Unity engine's prefab assets, host side: a prefab is built inactive (so none of its
// scripts wake), then registered as an active asset; its copies wake when instantiated.
namespace UnityEngine
{
    public static partial class Resources
    {
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            Register(path, prefab);
            prefab.m_activeSelf = true;
        }
    }
}
