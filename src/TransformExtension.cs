using Common.Util;
using UnityEngine;

/// <summary>
/// Transform extensions the game calls unqualified.
/// </summary>
public static class TransformExtension
{
	// Inactive descendants are always searched; the flag is kept for the callers that pass it.
	public static Transform FindDeepChildByName(this Transform root, string name, bool includeInactive = false)
	{
		return TransformUtilEx.Find(name, root);
	}

	// Sets the layer of the transform and all its descendants.
	public static void ChangeLayerOnSelfAndChildren(this Transform root, int layer)
	{
		TransformUtilEx.SwitchLayer(root, layer);
	}
}
