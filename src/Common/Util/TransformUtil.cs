using UnityEngine;
using UnityEngine.UI;

namespace Common.Util
{
	/// <summary>
	/// Transform工具类
	/// </summary>
	public static class TransformUtil
	{
		/// <summary>
		/// 查找，模糊的名称
		/// </summary>
		/// <param name="Name">Name.</param>
		/// <param name="root">Root.</param>
		/// <param name="exact">If set to <c>true</c> exact.</param>
		/// <returns></returns>
		public static Transform Find(string Name, Transform root, bool exact)
		{
			if (Name == null || Name.Length == 0 || root == null)
			{
				return null;
			}
			//建议先用精确匹配
			if (exact)
			{
                return TransformUtilEx.Find(Name, root);
			}
			// Transform.Find matches a direct child name or a '/'-separated path, not any
			// descendant.
			return root.Find(Name);
		}

		/// <summary>
		/// 根据类型查找子节点
		/// </summary>
		/// <returns>The find.</returns>
		/// <param name="root">Root.</param>
		public static Transform Find(System.Type type, Transform root)
		{
			if (root == null)
			{
				return default(Transform);
			}

			// The root is checked first. Otherwise the first match from GetComponentsInChildren is
			// used, which skips inactive objects by default.
			if (root.GetComponent(type) != null)
			{
				return root;
			}

			foreach (var c in root.GetComponentsInChildren(type))
			{
				return c.transform;
			}

			return default(Transform);
		}

		/// <summary>
		/// 转换layer。uguilayer 一般为 5，普通的模型是0
		/// </summary>
		public static Transform SwitchLayer(Transform go, int uguilayer)
		{
			if (go != null)
			{
                TransformUtilEx.SwitchLayer(go, uguilayer);
			}

			return go;
		}

		/// <summary>
		/// 清理指定的Transform的子节点
		/// </summary>
		/// <param name="root">Transform.</param>
		/// <param name="onWhiteList">Path what add to white list.</param>
		public static void ClearChildren(Transform root, string onWhiteList)
		{
			if ((root == null))
			{
				return;
			}

			//获取白名单(存在白名单中名称的物体，不删除)
			string[] whiteListStr = onWhiteList.Split(null);

			// The whitelist is split on whitespace, and empty entries from repeated spaces match
			// nothing. The array includes inactive nodes and root itself, so fewer than two means
			// no children.
			Transform[] tArray = root.GetComponentsInChildren<Transform>(true);
			if (tArray.Length < 2)
			{
				//没有子节点
				return;
			}

			for (int i = 0; i < tArray.Length; i++)
			{

				if (tArray[i] != root)
				{
					bool needDestory = true;
					//检查白名单
					foreach (string s in whiteListStr)
					{
						// A node is kept if it or any ancestor, root and above included, has a
						// whitelisted name. A kept node still goes when a non-whitelisted parent
						// under root is destroyed.
						if (!HasName(tArray[i], s)) continue;
						needDestory = false;
						break;
					}
					//清理子节点
					if (needDestory)
					{
						// Destroy is deferred to the end of the frame, so later array entries are
						// still valid here.
						GameObject.Destroy(tArray[i].gameObject);
					}
				}
			}
		}

		/// <summary>
		/// 递归遍历符合规则的Transform
		/// </summary>
		/// <returns>The one.</returns>
		/// <param name="t">The transform.</param>
		/// <param name="keepName">Keep name.</param>
		private static bool HasName(Transform t, string keepName)
		{
			// Empty names never match. The recursion ends where parent is null.
			if ((keepName.Length == 0) || (t == null))
			{
				return false;
			}

			if (t.name == keepName)
			{
				return true;
			}
			return HasName(t.parent, keepName);
		}

		/// <summary>
		/// 清理对象(通过一个子物体进行物体删除)
		/// </summary>
		/// <param name="root">Root.</param>
		/// <param name="onlyDeleteChildren">仅仅清理节点,保留自己.</param>
		public static void ClearChildren(Transform root, bool onlyDeleteChildren)
		{
			if (root == null)
			{
				return;
			}

			Transform[] tArray = root.GetComponentsInChildren<Transform>(true);

			for (int i = 0; i < tArray.Length; i++)
			{
				if (tArray[i] != root)
				{
					// Every descendant, active or not, is destroyed at the end of the frame.
					GameObject.Destroy(tArray[i].gameObject);
				}
			}

			if (!onlyDeleteChildren)
			{
				GameObject.Destroy(root.gameObject);
			}
		}
	}
}
