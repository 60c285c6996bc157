// Stand-in for the Unity engine: how Instantiate copies a script. As in Unity, the copy is constructed
// anew (its own field initialisers run) and only serialized fields (public or [SerializeField], not
// delegates) are copied from the original; serialized lists and arrays are copied, not shared.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour
    {
        internal Component CloneSerialized()
        {
            MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
            copy.m_enabled = m_enabled;
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    object v = f.GetValue(this);
                    if (v is Array) v = ((Array)v).Clone();
                    else if (v is IList && f.FieldType.IsGenericType) v = Activator.CreateInstance(f.FieldType, v);
                    f.SetValue(copy, v);
                }
            }
            return copy;
        }
    }
}
