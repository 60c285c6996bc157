/*
 * Exposes FW_RedPointData to Lua through tolua, so scripts can construct it and read or write its
 * two integer lists and its boolean flag. Register builds the Lua class table once, binding a
 * zero-argument constructor, a string conversion and a getter/setter pair per member, and each
 * callback then runs whenever Lua touches that name. Every callback returns how many values it
 * pushed on the Lua stack, and turns any C# exception into a Lua error instead of letting it cross
 * the native boundary.
 */
using System;
using LuaInterface;

public class FW_RedPointDataWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass must be paired with the EndClass below, since every RegFunction and RegVar
		// between them is attached to this class table.
		L.BeginClass(typeof(FW_RedPointData), typeof(System.Object), null);
		L.RegFunction("New", new LuaCSFunction(FW_RedPointDataWrap._CreateFW_RedPointData));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("PreviewIDList", new LuaCSFunction(FW_RedPointDataWrap.get_PreviewIDList), new LuaCSFunction(FW_RedPointDataWrap.set_PreviewIDList));
		L.RegVar("HasPopCatIDList", new LuaCSFunction(FW_RedPointDataWrap.get_HasPopCatIDList), new LuaCSFunction(FW_RedPointDataWrap.set_HasPopCatIDList));
		L.RegVar("bCatLevelNeedRedPoint", new LuaCSFunction(FW_RedPointDataWrap.get_bCatLevelNeedRedPoint), new LuaCSFunction(FW_RedPointDataWrap.set_bCatLevelNeedRedPoint));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFW_RedPointData(IntPtr L)
	{
		int result;
		try
		{
			// Only an empty stack is accepted, so New(5) or any other argument reaches luaL_throw,
			// which raises a Lua error carrying the message.
			int count = LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				FW_RedPointData o = new FW_RedPointData();
				ToLua.PushObject(L, o);
				// One value, the new instance, was pushed, so 1 tells Lua how many results to
				// take.
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FW_RedPointData.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PreviewIDList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A nil self yields null, the member access then throws,
			// and the catch reports it as an index on nil. A self of another type fails at the
			// cast instead.
			obj = ToLua.ToObject(L, 1);
			FW_RedPointData fW_RedPointData = (FW_RedPointData)obj;
			System.Collections.Generic.List<int> previewIDList = fW_RedPointData.PreviewIDList;
			ToLua.PushObject(L, previewIDList);
			result = 1;
		}
		catch (Exception e)
		{
			// The message depends on obj: calling on nil gets the fixed text, and any other
			// failure keeps the exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index PreviewIDList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasPopCatIDList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FW_RedPointData fW_RedPointData = (FW_RedPointData)obj;
			System.Collections.Generic.List<int> hasPopCatIDList = fW_RedPointData.HasPopCatIDList;
			ToLua.PushObject(L, hasPopCatIDList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index HasPopCatIDList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bCatLevelNeedRedPoint(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FW_RedPointData fW_RedPointData = (FW_RedPointData)obj;
			bool bCatLevelNeedRedPoint = fW_RedPointData.bCatLevelNeedRedPoint;
			// The flag goes back as a native Lua boolean, whereas the lists go through PushObject.
			LuaDLL.lua_pushboolean(L, bCatLevelNeedRedPoint);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index bCatLevelNeedRedPoint on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PreviewIDList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FW_RedPointData fW_RedPointData = (FW_RedPointData)obj;
			// The value comes from slot 2 because slot 1 holds the instance, and CheckObject
			// raises an error for anything that is not a List<int>, so the field stays unchanged
			// on a type mismatch.
			System.Collections.Generic.List<int> previewIDList = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			fW_RedPointData.PreviewIDList = previewIDList;
			// Setters push nothing, so they report zero results.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index PreviewIDList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HasPopCatIDList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FW_RedPointData fW_RedPointData = (FW_RedPointData)obj;
			System.Collections.Generic.List<int> hasPopCatIDList = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			fW_RedPointData.HasPopCatIDList = hasPopCatIDList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index HasPopCatIDList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bCatLevelNeedRedPoint(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			FW_RedPointData fW_RedPointData = (FW_RedPointData)obj;
			// luaL_checkboolean rejects a non-boolean value in slot 2 before the field is touched.
			bool bCatLevelNeedRedPoint = LuaDLL.luaL_checkboolean(L, 2);
			fW_RedPointData.bCatLevelNeedRedPoint = bCatLevelNeedRedPoint;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index bCatLevelNeedRedPoint on a nil value");
		}
		return result;
	}
}
