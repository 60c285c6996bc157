using UnityEngine;

namespace Common.Util
{
	/// <summary>
	/// Deep lookups and layer changes over a transform's whole subtree, inactive nodes included.
	/// </summary>
	public static class TransformUtilEx
	{
		/// <summary>
		/// The first descendant named exactly Name: direct children first, then each child's subtree in
		/// turn. Root itself is not matched.
		/// </summary>
		public static Transform Find(string Name, Transform root)
		{
			foreach (Transform child in root)
			{
				if (child.name == Name)
				{
					return child;
				}
			}
			foreach (Transform child in root)
			{
				Transform found = Find(Name, child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public static void SwitchLayer(Transform root, int layer)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.layer = layer;
			}
		}
	}
}
