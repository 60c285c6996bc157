/*
 * Exposes the FW_RedPointSystem singleton to Lua under the class name Singleton_FW_RedPointSystem.
 * Its Instance is a read-only field whose getter pushes the C# instance.
 */
using System;
using LuaInterface;

public class AGF_Singleton_FW_RedPointSystemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AGF.Singleton<FW_RedPointSystem>), typeof(System.Object), "Singleton_FW_RedPointSystem");
		L.RegVar("Instance", new LuaCSFunction(AGF_Singleton_FW_RedPointSystemWrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Returns 1 for the one value pushed. Any exception becomes a Lua error through
	/// toluaL_exception instead of crossing into native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, AGF.Singleton<FW_RedPointSystem>.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
