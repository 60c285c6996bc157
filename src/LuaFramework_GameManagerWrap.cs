/*
 * Exposes LuaFramework.GameManager to Lua through ToLua. Register builds the class table, and each
 * static callback serves one entry. A callback checks the arguments on the Lua stack, calls
 * GameManager, pushes any results and returns how many values it pushed. Every callback but
 * get_onLogger catches exceptions and turns them into Lua errors through toluaL_exception. The
 * onLogger event is reached only through EventObject placeholders, so Lua can add and remove
 * handlers but cannot assign to the event directly.
 */
using System;
using LuaInterface;

public class LuaFramework_GameManagerWrap
{
	public LuaFramework_GameManagerWrap()
	{
	}

	public static void Register(LuaState L)
	{
		// Manager is passed as the base type, so lookups that miss here fall through to Manager's
		// members; every RegFunction and RegVar until EndClass lands in this one class table.
		L.BeginClass(typeof(LuaFramework.GameManager), typeof(Manager), null);
		L.RegFunction("RegisterLuaframeworkResourceCheckCompleteDelegate", RegisterLuaframeworkResourceCheckCompleteDelegate);
		L.RegFunction("GetGlobalActionUICanvasRoot", GetGlobalActionUICanvasRoot);
		L.RegFunction("ShowGlobalActionProgress", ShowGlobalActionProgress);
		L.RegFunction("HideGlobalActionProgress", HideGlobalActionProgress);
		L.RegFunction("CheckResources", CheckResources);
		L.RegFunction("GetLocalVersion", GetLocalVersion);
		L.RegFunction("SetLocalVersion", SetLocalVersion);
		L.RegFunction("CheckExtractResource", CheckExtractResource);
		L.RegFunction("DownloadFromURL", DownloadFromURL);
		L.RegFunction("OnResourceInited", OnResourceInited);
		L.RegFunction("HasInitialized", HasInitialized);
		// Equality goes through the callback below, which uses UnityEngine.Object's == operator
		// rather than plain reference comparison.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Pairs a getter and a setter so Lua reads and writes the static field as if it were a
		// table field.
		L.RegVar("bShowGlobalActionProgressUI", get_bShowGlobalActionProgressUI, set_bShowGlobalActionProgressUI);
		L.RegVar("onLogger", get_onLogger, set_onLogger);
		L.EndClass();
	}

	/// <summary>
	/// Arg 1 is the GameManager; arg 2 may be a Lua function, which DelegateFactory wraps into an
	/// Action, or an Action already living on the C# side.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int RegisterLuaframeworkResourceCheckCompleteDelegate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			Action act;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			// Testing the Lua type first keeps a plain Lua function from being sent to
			// CheckObject, which only accepts a userdata of the Action type.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				act = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				act = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			gameManager.RegisterLuaframeworkResourceCheckCompleteDelegate(act);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The target is static and takes no self, so Lua must use dot syntax; a colon call passes one
	/// extra argument and fails CheckArgsCount(0).
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetGlobalActionUICanvasRoot(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.GameObject globalActionUICanvasRoot = LuaFramework.GameManager.GetGlobalActionUICanvasRoot();
			ToLua.Push(L, globalActionUICanvasRoot);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Static, with no self: Lua passes (info, ratio), and the Lua number for ratio is narrowed to
	/// float.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowGlobalActionProgress(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string info = ToLua.CheckString(L, 1);
			float progressRatio = (float)LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.GameManager.ShowGlobalActionProgress(info, progressRatio);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// luaL_checkboolean raises a Lua error if arg 1 is not a boolean, so nil is not read as false.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int HideGlobalActionProgress(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			bool immideately = LuaDLL.luaL_checkboolean(L, 1);
			LuaFramework.GameManager.HideGlobalActionProgress(immideately);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// CheckObject checks arg 2 against the ExtractABResourceLevel type before the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CheckResources(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			LuaFramework.LuaHelper.ExtractABResourceLevel extractLevel = (LuaFramework.LuaHelper.ExtractABResourceLevel)ToLua.CheckObject(L, 2, typeof(LuaFramework.LuaHelper.ExtractABResourceLevel));
			gameManager.CheckResources(extractLevel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The two strings are ref parameters. Lua passes their starting values, then gets three
	/// returns: the bool result followed by both strings as GetLocalVersion left them. For example:
	/// local ok, id, text = gm:GetLocalVersion(a, b).
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetLocalVersion(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			string versionID = ToLua.CheckString(L, 2);
			string versionText = ToLua.CheckString(L, 3);
			bool o = gameManager.GetLocalVersion(ref versionID, ref versionText);
			LuaDLL.lua_pushboolean(L, o);
			LuaDLL.lua_pushstring(L, versionID);
			LuaDLL.lua_pushstring(L, versionText);
			result = 3;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetLocalVersion(IntPtr L)
	{
		int result;
		try
		{
			// Takes self plus one version string and returns nothing to Lua.
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			string versionID = ToLua.CheckString(L, 2);
			gameManager.SetLocalVersion(versionID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same argument shape as CheckResources: self plus an ExtractABResourceLevel checked by
	/// CheckObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CheckExtractResource(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			LuaFramework.LuaHelper.ExtractABResourceLevel extractLevel = (LuaFramework.LuaHelper.ExtractABResourceLevel)ToLua.CheckObject(L, 2, typeof(LuaFramework.LuaHelper.ExtractABResourceLevel));
			gameManager.CheckExtractResource(extractLevel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes six arguments with self. The returned IEnumerator is pushed without being stepped
	/// here, so whatever drives it decides when the download work runs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int DownloadFromURL(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 6);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			string URL = ToLua.CheckString(L, 2);
			string destPath = ToLua.CheckString(L, 3);
			string destFile = ToLua.CheckString(L, 4);
			// The Lua number is truncated toward zero by the int cast, so 5.9 becomes 5;
			// checkLength is read as a 64-bit integer.
			int timeout = (int)LuaDLL.luaL_checknumber(L, 5);
			long checkLength = LuaDLL.tolua_checkint64(L, 6);
			System.Collections.IEnumerator o = gameManager.DownloadFromURL(URL, destPath, destFile, timeout, checkLength);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes only self and pushes no results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnResourceInited(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			gameManager.OnResourceInited();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int HasInitialized(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			bool o = gameManager.HasInitialized();
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// ToObject is used instead of a checked read, so nil gives null. An argument that is not a
	/// UnityEngine.Object fails the cast, and the catch reports it as a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Reads a static field, so the table argument Lua passes is ignored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_bShowGlobalActionProgressUI(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, LuaFramework.GameManager.bShowGlobalActionProgressUI);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes a new EventObject that names the event rather than the delegate. Lua combines it with
	/// a function for += or -=, and the result comes back through set_onLogger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_onLogger(IntPtr L)
	{
		ToLua.Push(L, new EventObject("LuaFramework.GameManager.onLogger"));
		return 1;
	}

	/// <summary>
	/// The new value is at index 2 because index 1 holds the table being assigned to.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_bShowGlobalActionProgressUI(IntPtr L)
	{
		int result;
		try
		{
			bool value = LuaDLL.luaL_checkboolean(L, 2);
			LuaFramework.GameManager.bShowGlobalActionProgressUI = value;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Only an EventObject userdata is accepted at index 2; assigning a bare function or nil raises
	/// the error below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_onLogger(IntPtr L)
	{
		int result;
		try
		{
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'LuaFramework.GameManager.onLogger' can only appear on the left hand side of += or -= when used outside of the type 'LuaFramework.GameManager'");
			}
			// Add wraps the Lua function into an Action<string> and adds it to the instance's
			// event.
			if (eventObject.op == EventOp.Add)
			{
				Action<string> d = (Action<string>)DelegateFactory.CreateDelegate(typeof(Action<string>), eventObject.func);
				gameManager.onLogger += d;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Sub fetches the current handler through LuaMisc and scans its invocation list
				// for a LuaDelegate bound to the same Lua function. It removes only the first
				// match, so a function added twice needs two -= operations.
				Action<string> d = (Action<string>)LuaMisc.GetEventHandler(gameManager, typeof(LuaFramework.GameManager), "onLogger");
				Delegate[] invocationList = d.GetInvocationList();
				LuaState state = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					d = (Action<string>)invocationList[i];
					LuaDelegate luaDelegate = d.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						gameManager.onLogger -= d;
						// Releasing the matched function reference is deferred through
						// DelayDispose rather than done right away.
						state.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The function reference carried by the EventObject is disposed whether or not a
				// match was found.
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
