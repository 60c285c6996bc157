// Stand-in for the Unity engine: Component.GetComponentsInChildren by a runtime type (active objects only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Component
    {
        public Component[] GetComponentsInChildren(Type type)
        {
            List<Component> res = new List<Component>();
            foreach (Component c in GetComponentsInChildren<Component>())
                if (type.IsInstanceOfType(c)) res.Add(c);
            return res.ToArray();
        }
    }
}
