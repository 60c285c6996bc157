/*
 * Exposes FW_RedPointSystem to Lua through tolua: instance methods that query, add and remove
 * integer IDs through two method groups, get and set a boolean flag, and call SaveLocal, plus the
 * static filePath and the read-only PlayerRPContent. Register binds all of these once, and Lua
 * calls them with colon syntax, so the instance sits in stack slot 1 and any argument in slot 2.
 * Each callback checks the argument count and types, forwards the call to the C# object, pushes at
 * most one result and returns that count. Any exception is turned into a Lua error.
 */
using System;
using LuaInterface;

public class FW_RedPointSystemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(FW_RedPointSystem), typeof(AGF.Singleton<FW_RedPointSystem>), null);
		L.RegFunction("SaveLocal", new LuaCSFunction(FW_RedPointSystemWrap.SaveLocal));
		L.RegFunction("HasPreview", new LuaCSFunction(FW_RedPointSystemWrap.HasPreview));
		L.RegFunction("HasPopCatGet", new LuaCSFunction(FW_RedPointSystemWrap.HasPopCatGet));
		L.RegFunction("AddToPreview", new LuaCSFunction(FW_RedPointSystemWrap.AddToPreview));
		L.RegFunction("RemovePreview", new LuaCSFunction(FW_RedPointSystemWrap.RemovePreview));
		L.RegFunction("AddToPopCatGet", new LuaCSFunction(FW_RedPointSystemWrap.AddToPopCatGet));
		L.RegFunction("RemovePopCatGet", new LuaCSFunction(FW_RedPointSystemWrap.RemovePopCatGet));
		L.RegFunction("GetCatLevelNeedPoint", new LuaCSFunction(FW_RedPointSystemWrap.GetCatLevelNeedPoint));
		L.RegFunction("SetCatLevelNeedPoint", new LuaCSFunction(FW_RedPointSystemWrap.SetCatLevelNeedPoint));
		L.RegFunction("New", new LuaCSFunction(FW_RedPointSystemWrap._CreateFW_RedPointSystem));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("filePath", new LuaCSFunction(FW_RedPointSystemWrap.get_filePath), new LuaCSFunction(FW_RedPointSystemWrap.set_filePath));
		// A null setter makes PlayerRPContent read-only from Lua, though the returned
		// FW_RedPointData object can still be changed through its own setters.
		L.RegVar("PlayerRPContent", new LuaCSFunction(FW_RedPointSystemWrap.get_PlayerRPContent), null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFW_RedPointSystem(IntPtr L)
	{
		int result;
		try
		{
			// As with FW_RedPointData, New accepts no arguments, and any argument raises a Lua
			// error with the message below.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				FW_RedPointSystem o = new FW_RedPointSystem();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FW_RedPointSystem.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveLocal(IntPtr L)
	{
		int result;
		try
		{
			// The count includes the instance itself, so SaveLocal takes no other argument:
			// obj:SaveLocal() passes, while obj.SaveLocal() fails the check.
			ToLua.CheckArgsCount(L, 1);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			fW_RedPointSystem.SaveLocal();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasPreview(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			// luaL_checknumber yields a double and the cast truncates toward zero, so
			// HasPreview(3.9) looks up ID 3 and -2.5 becomes -2.
			int iconID = (int)LuaDLL.luaL_checknumber(L, 2);
			bool b = fW_RedPointSystem.HasPreview(iconID);
			// The answer goes back as a native Lua boolean, giving one result.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasPopCatGet(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			// The same truncation as HasPreview applies, so the C# method only ever sees whole
			// numbers.
			int iconID = (int)LuaDLL.luaL_checknumber(L, 2);
			bool b = fW_RedPointSystem.HasPopCatGet(iconID);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddToPreview(IntPtr L)
	{
		int result;
		try
		{
			// Adding and removing need the instance plus one ID, and extra or missing arguments
			// fail here before the system is touched.
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			int iconID = (int)LuaDLL.luaL_checknumber(L, 2);
			fW_RedPointSystem.AddToPreview(iconID);
			// Nothing is pushed, so Lua receives no return value from AddToPreview.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemovePreview(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			int iconID = (int)LuaDLL.luaL_checknumber(L, 2);
			fW_RedPointSystem.RemovePreview(iconID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddToPopCatGet(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			int iconID = (int)LuaDLL.luaL_checknumber(L, 2);
			fW_RedPointSystem.AddToPopCatGet(iconID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemovePopCatGet(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			int iconID = (int)LuaDLL.luaL_checknumber(L, 2);
			fW_RedPointSystem.RemovePopCatGet(iconID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCatLevelNeedPoint(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is passed, and the flag comes back as a Lua boolean.
			ToLua.CheckArgsCount(L, 1);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			bool catLevelNeedPoint = fW_RedPointSystem.GetCatLevelNeedPoint();
			LuaDLL.lua_pushboolean(L, catLevelNeedPoint);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetCatLevelNeedPoint(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)ToLua.CheckObject(L, 1, typeof(FW_RedPointSystem));
			// luaL_checkboolean refuses numbers and strings, so Lua must pass true or false rather
			// than 1 or 0.
			bool bNeedRedPoint = LuaDLL.luaL_checkboolean(L, 2);
			fW_RedPointSystem.SetCatLevelNeedPoint(bNeedRedPoint);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_filePath(IntPtr L)
	{
		int result;
		try
		{
			// filePath is static, so no instance is read from the stack and every caller sees the
			// same value.
			LuaDLL.lua_pushstring(L, FW_RedPointSystem.filePath);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlayerRPContent(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// As with the data getters, ToObject skips the type check, and a nil self surfaces
			// through the catch as an index-on-nil message.
			obj = ToLua.ToObject(L, 1);
			FW_RedPointSystem fW_RedPointSystem = (FW_RedPointSystem)obj;
			FW_RedPointData playerRPContent = fW_RedPointSystem.PlayerRPContent;
			// The FW_RedPointData is pushed as an object, so its lists and flag are reached
			// through the accessors that FW_RedPointDataWrap registers.
			ToLua.PushObject(L, playerRPContent);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index PlayerRPContent on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_filePath(IntPtr L)
	{
		int result;
		try
		{
			// A property assignment puts the target in slot 1 and the value in slot 2, and the
			// target is ignored here because the field is static.
			string filePath = ToLua.CheckString(L, 2);
			FW_RedPointSystem.filePath = filePath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
