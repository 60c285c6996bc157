/*
 * Binds CountDownOfRank to Lua as a MonoBehaviour subclass, exposing StartCountDown plus equality
 * and string conversion.
 */
using System;
using LuaInterface;

public class CountDownOfRankWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(CountDownOfRank), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("StartCountDown", StartCountDown);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartCountDown(IntPtr L)
	{
		try
		{
			// Two arguments are needed because the component itself is argument 1, as in
			// obj:StartCountDown(endTime) from Lua; the end time is read as a 64-bit integer.
			ToLua.CheckArgsCount(L, 2);
			CountDownOfRank obj = (CountDownOfRank)ToLua.CheckObject(L, 1, typeof(CountDownOfRank));
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.StartCountDown(arg0);
			return 0;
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
