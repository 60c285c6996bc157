// Stand-in for the Unity engine's Resources.UnloadUnusedAssets: forgets the registered objects that were
// destroyed.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_registered))
                if (!p.Value) s_registered.Remove(p.Key);
            AsyncOperation op = new AsyncOperation();
            op.m_isDone = true;
            return op;
        }
    }
}
