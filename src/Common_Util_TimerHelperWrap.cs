/*
 * Exposes TimerHelper's static timer API and its instance lookup to Lua through ToLua. Register
 * declares the class and binds each Lua name to a static function. Each function checks the Lua
 * argument count, converts the stack values, calls the C# method, pushes one result and returns
 * how many values it pushed. Any exception is turned into a Lua error by toluaL_exception.
 */
using System;
using LuaInterface;

public class Common_Util_TimerHelperWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Common.Util.TimerHelper), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("addCallback", addCallback);
		L.RegFunction("addCallback2", addCallback2);
		L.RegFunction("addCountDown", addCountDown);
		L.RegFunction("dropCallback", dropCallback);
		L.RegFunction("getInst", getInst);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	/// <summary>
	/// Accepts either a Lua function, which DelegateFactory wraps into an Action&lt;object&gt;
	/// delegate, or a value that already holds such a delegate; anything else fails inside
	/// CheckObject.
	/// </summary>
	static System.Action<object> CheckCallback(IntPtr L, int pos)
	{
		if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TFUNCTION)
		{
			return (System.Action<object>)ToLua.CheckObject(L, pos, typeof(System.Action<object>));
		}

		LuaFunction func = ToLua.ToLuaFunction(L, pos);
		return DelegateFactory.CreateDelegate(typeof(System.Action<object>), func) as System.Action<object>;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addCallback(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 5);
			System.Action<object> arg0 = CheckCallback(L, 1);
			// A Lua number is accepted here as a float, but the loop value at argument 4 is
			// truncated by the int cast, so 2.7 becomes 2 seconds.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			object arg2 = ToLua.ToVarObject(L, 3);
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
			bool arg4 = LuaDLL.luaL_checkboolean(L, 5);
			int o = Common.Util.TimerHelper.addCallback(arg0, arg1, arg2, arg3, arg4);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addCallback2(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			System.Action<object> arg0 = CheckCallback(L, 1);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			int o = Common.Util.TimerHelper.addCallback2(arg0, arg1);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addCountDown(IntPtr L)
	{
		try
		{
			// Lua must pass all five arguments, because this count check means the C# defaults for
			// loop and is_loop never apply.
			ToLua.CheckArgsCount(L, 5);
			System.Action<object> arg0 = CheckCallback(L, 1);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			object arg2 = ToLua.ToVarObject(L, 3);
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 4);
			bool arg4 = LuaDLL.luaL_checkboolean(L, 5);
			int o = Common.Util.TimerHelper.addCountDown(arg0, arg1, arg2, arg3, arg4);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int dropCallback(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Ids come from addCallback as integers; a fractional number is truncated toward zero
			// before the lookup.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			bool o = Common.Util.TimerHelper.dropCallback(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getInst(IntPtr L)
	{
		try
		{
			// Pushes whatever Awake stored, which is null until a TimerHelper has woken.
			ToLua.CheckArgsCount(L, 0);
			Common.Util.TimerHelper o = Common.Util.TimerHelper.getInst();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Compared as UnityEngine.Object, so Unity's equality treats a destroyed object as
			// equal to nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
