/*
 * Binds TransformUtil's static helpers into a Lua table named TransformUtil. Overloaded C# methods
 * share one Lua name, so Find and ClearChildren inspect the argument count and types at runtime to
 * pick the overload. Calls that match no overload raise a Lua error naming the method.
 */
using System;
using LuaInterface;

public class Common_Util_TransformUtilWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("TransformUtil");
		L.RegFunction("Find", Find);
		L.RegFunction("SwitchLayer", SwitchLayer);
		L.RegFunction("ClearChildren", ClearChildren);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Two arguments (Type, Transform) select the component-type search; three (string,
			// Transform, bool) select the name search.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(System.Type), typeof(UnityEngine.Transform)))
			{
				System.Type arg0 = (System.Type)ToLua.ToObject(L, 1);
				UnityEngine.Transform arg1 = (UnityEngine.Transform)ToLua.ToObject(L, 2);
				UnityEngine.Transform o = Common.Util.TransformUtil.Find(arg0, arg1);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.Transform), typeof(bool)))
			{
				string arg0 = ToLua.ToString(L, 1);
				UnityEngine.Transform arg1 = (UnityEngine.Transform)ToLua.ToObject(L, 2);
				// lua_toboolean follows Lua truth: nil and false give false, and any other value
				// gives true.
				bool arg2 = LuaDLL.lua_toboolean(L, 3);
				UnityEngine.Transform o = Common.Util.TransformUtil.Find(arg0, arg1, arg2);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Common.Util.TransformUtil.Find");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SwitchLayer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Unlike Find, this checks the transform strictly, so a first argument that is not a
			// Transform raises an error here.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Transform o = Common.Util.TransformUtil.SwitchLayer(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearChildren(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Both overloads take two arguments, so only the type of the second one, a string
			// white list or a bool, decides which one runs.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(string)))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.ToObject(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				Common.Util.TransformUtil.ClearChildren(arg0, arg1);
				// The C# method returns nothing, so zero values are pushed.
				return 0;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(bool)))
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.ToObject(L, 1);
				bool arg1 = LuaDLL.lua_toboolean(L, 2);
				Common.Util.TransformUtil.ClearChildren(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: Common.Util.TransformUtil.ClearChildren");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
