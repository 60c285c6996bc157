using UnityEngine;

/// <summary>
/// Transform lookups the UI code uses. Global, because some callers have only UnityEngine usings.
/// </summary>
public static class TransformExtension
{
    /// <summary>
    /// The first descendant named exactly name, depth first, or null. Inactive objects are searched
    /// too, like Transform.Find; includeInactive only says so at the call.
    /// </summary>
    public static Transform FindDeepChildByName(this Transform root, string name, bool includeInactive = false)
    {
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = child.FindDeepChildByName(name, includeInactive);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
