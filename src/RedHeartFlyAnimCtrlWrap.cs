/*
 * Exposes the RedHeartFlyAnimCtrl component to Lua through the ToLua runtime. Register declares
 * the class once, and each static callback then unpacks arguments from the Lua stack, calls the
 * component or reads or writes one of its fields, and pushes any result back. Instance members
 * take the component from stack slot 1. The four integer counters are static on
 * RedHeartFlyAnimCtrl, so their accessors ignore slot 1 and all instances share one value. Every
 * callback returns the number of values it pushed and turns a C# exception into a Lua error
 * instead of letting it escape.
 */
using System;
using LuaInterface;

public class RedHeartFlyAnimCtrlWrap
{
	/// <summary>
	/// Runs against a LuaState before any script uses the class. Every RegFunction and RegVar
	/// attaches to the class opened by BeginClass, so they must stay between BeginClass and
	/// EndClass. MonoBehaviour is passed as the base so that inherited members resolve through that
	/// base's binding. Each RegVar pairs a field name with its getter and setter.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(RedHeartFlyAnimCtrl), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("PlayFlyCupAnimEvent", PlayFlyCupAnimEvent);
		L.RegFunction("PlayFlySingleHeartAnim", PlayFlySingleHeartAnim);
		L.RegFunction("OnCompletePlayFlyCupAnimEvent", OnCompletePlayFlyCupAnimEvent);
		L.RegFunction("OnCompletePlayLastFlyCupAnimEvent", OnCompletePlayLastFlyCupAnimEvent);
		// __eq is the Lua metamethod behind ==, so Lua comparisons of two such userdata values run
		// op_Equality. __tostring reuses ToLua's shared formatter.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("fFlyTime", get_fFlyTime, set_fFlyTime);
		L.RegVar("iRedHeartStart", get_iRedHeartStart, set_iRedHeartStart);
		L.RegVar("iRedHeartEnd", get_iRedHeartEnd, set_iRedHeartEnd);
		L.RegVar("iTotal", get_iTotal, set_iTotal);
		L.RegVar("eFlyType", get_eFlyType, set_eFlyType);
		L.RegVar("randomHeartRange", get_randomHeartRange, set_randomHeartRange);
		L.RegVar("delayTime", get_delayTime, set_delayTime);
		L.RegVar("bigScale", get_bigScale, set_bigScale);
		L.RegVar("scaleTime", get_scaleTime, set_scaleTime);
		L.RegVar("pbStartBaseCount", get_pbStartBaseCount, set_pbStartBaseCount);
		L.RegVar("heart", get_heart, set_heart);
		L.RegVar("starContentAnimator", get_starContentAnimator, set_starContentAnimator);
		L.RegVar("onAllComplete", get_onAllComplete, set_onAllComplete);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native code call this static method through a function pointer, which
	/// ahead-of-time compiled platforms require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayFlyCupAnimEvent(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// Picks an overload from the argument count and types. Slot 1 is the component, as in
			// a colon call, and slot 2 is the cup count. An optional slot 3 string selects the
			// two-parameter overload. Any other shape, such as a missing count or a fourth
			// argument, falls through to the error below.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(RedHeartFlyAnimCtrl), typeof(int)))
			{
				RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)ToLua.ToObject(L, 1);
				// lua_tonumber yields a double, and the cast truncates toward zero, so 2.9 becomes
				// 2 and -2.9 becomes -2.
				int iCupCount = (int)LuaDLL.lua_tonumber(L, 2);
				redHeartFlyAnimCtrl.PlayFlyCupAnimEvent(iCupCount);
				// Zero tells Lua the call produced no return values.
				return 0;
			}
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(RedHeartFlyAnimCtrl), typeof(int), typeof(string)))
			{
				RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)ToLua.ToObject(L, 1);
				int iCupCount = (int)LuaDLL.lua_tonumber(L, 2);
				string sCupType = ToLua.ToString(L, 3);
				redHeartFlyAnimCtrl.PlayFlyCupAnimEvent(iCupCount, sCupType);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: RedHeartFlyAnimCtrl.PlayFlyCupAnimEvent");
		}
		catch (Exception e)
		{
			// Converting the exception here stops it from unwinding through the native Lua frames,
			// so the Lua caller sees an ordinary error instead.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayFlySingleHeartAnim(IntPtr L)
	{
		try
		{
			// Exactly four stack values are required: the component followed by the three method
			// arguments. The Check calls raise a Lua error when a slot holds the wrong type,
			// before the method runs.
			ToLua.CheckArgsCount(L, 4);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)ToLua.CheckObject(L, 1, typeof(RedHeartFlyAnimCtrl));
			// The value is narrowed to float, not int, so a fractional delay such as 0.25 is kept.
			float iDelay = (float)LuaDLL.luaL_checknumber(L, 2);
			bool bMain = LuaDLL.luaL_checkboolean(L, 3);
			string sCupType = ToLua.CheckString(L, 4);
			redHeartFlyAnimCtrl.PlayFlySingleHeartAnim(iDelay, bMain, sCupType);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCompletePlayFlyCupAnimEvent(IntPtr L)
	{
		try
		{
			// Only the component itself is accepted. An extra argument makes the call fail rather
			// than being silently ignored.
			ToLua.CheckArgsCount(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)ToLua.CheckObject(L, 1, typeof(RedHeartFlyAnimCtrl));
			redHeartFlyAnimCtrl.OnCompletePlayFlyCupAnimEvent();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCompletePlayLastFlyCupAnimEvent(IntPtr L)
	{
		try
		{
			// Uses the same single-argument contract as the callback above, and only the invoked
			// method differs.
			ToLua.CheckArgsCount(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)ToLua.CheckObject(L, 1, typeof(RedHeartFlyAnimCtrl));
			redHeartFlyAnimCtrl.OnCompletePlayLastFlyCupAnimEvent();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands go through UnityEngine.Object's own == operator rather than reference
			// equality. A destroyed component therefore compares equal to nil, and two wrappers of
			// the same live object compare equal.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			// One value, the boolean, is left on the stack for Lua.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fFlyTime(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver from any other
		// failure. With nil, the cast yields null and reading the field throws, so the error uses
		// the nil-index text instead of the exception's own message.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			float fFlyTime = redHeartFlyAnimCtrl.fFlyTime;
			// The float widens to a Lua number without loss.
			LuaDLL.lua_pushnumber(L, fFlyTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fFlyTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iRedHeartStart(IntPtr L)
	{
		try
		{
			// iRedHeartStart is static, so no receiver is read from the stack, and the value is
			// the same whichever instance Lua indexes.
			LuaDLL.lua_pushinteger(L, RedHeartFlyAnimCtrl.iRedHeartStart);
			return 1;
		}
		catch (Exception e)
		{
			// No receiver is involved, so the exception is reported without a custom message.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iRedHeartEnd(IntPtr L)
	{
		try
		{
			// This field is static as well and is read without touching slot 1.
			LuaDLL.lua_pushinteger(L, RedHeartFlyAnimCtrl.iRedHeartEnd);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iTotal(IntPtr L)
	{
		try
		{
			// This is a static counter shared by every instance, read without slot 1.
			LuaDLL.lua_pushinteger(L, RedHeartFlyAnimCtrl.iTotal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_eFlyType(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			iTween.EaseType eFlyType = redHeartFlyAnimCtrl.eFlyType;
			// The enum goes through ToLua.Push's generic path. The matching setter checks slot 2
			// against iTween.EaseType.
			ToLua.Push(L, eFlyType);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index eFlyType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_randomHeartRange(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			UnityEngine.Vector2 randomHeartRange = redHeartFlyAnimCtrl.randomHeartRange;
			// Vector2 is a struct copied out on the line above, so Lua gets the value as of this
			// call. Editing that Lua-side copy changes nothing until set_randomHeartRange writes
			// it back.
			ToLua.Push(L, randomHeartRange);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index randomHeartRange on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_delayTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			float delayTime = redHeartFlyAnimCtrl.delayTime;
			LuaDLL.lua_pushnumber(L, delayTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index delayTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bigScale(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			UnityEngine.Vector3 bigScale = redHeartFlyAnimCtrl.bigScale;
			// Like randomHeartRange, this pushes a copy of the struct rather than a live link to
			// the component's field.
			ToLua.Push(L, bigScale);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index bigScale on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scaleTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			float scaleTime = redHeartFlyAnimCtrl.scaleTime;
			LuaDLL.lua_pushnumber(L, scaleTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pbStartBaseCount(IntPtr L)
	{
		try
		{
			// pbStartBaseCount is static, so every instance reports the same number.
			LuaDLL.lua_pushinteger(L, RedHeartFlyAnimCtrl.pbStartBaseCount);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heart(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			UnityEngine.GameObject heart = redHeartFlyAnimCtrl.heart;
			ToLua.Push(L, heart);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heart on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_starContentAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			UnityEngine.Animator starContentAnimator = redHeartFlyAnimCtrl.starContentAnimator;
			ToLua.Push(L, starContentAnimator);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index starContentAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onAllComplete(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			Action onAllComplete = redHeartFlyAnimCtrl.onAllComplete;
			// Lua receives whatever delegate is stored at the moment, including one that
			// set_onAllComplete built from a Lua function.
			ToLua.Push(L, onAllComplete);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onAllComplete on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fFlyTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			// luaL_checknumber raises a Lua error for a non-number in slot 2 before the
			// assignment, so a bad value leaves fFlyTime unchanged.
			float fFlyTime = (float)LuaDLL.luaL_checknumber(L, 2);
			redHeartFlyAnimCtrl.fFlyTime = fFlyTime;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index fFlyTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iRedHeartStart(IntPtr L)
	{
		try
		{
			// Slot 2 holds the new value. Slot 1, the indexed object, is unused because the field
			// is static. The double is truncated, so 10.8 stores 10, and the change is seen by
			// every instance.
			int iRedHeartStart = (int)LuaDLL.luaL_checknumber(L, 2);
			RedHeartFlyAnimCtrl.iRedHeartStart = iRedHeartStart;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iRedHeartEnd(IntPtr L)
	{
		try
		{
			// This write is likewise truncated and shared by all instances.
			int iRedHeartEnd = (int)LuaDLL.luaL_checknumber(L, 2);
			RedHeartFlyAnimCtrl.iRedHeartEnd = iRedHeartEnd;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iTotal(IntPtr L)
	{
		try
		{
			// This write is likewise truncated and shared by all instances.
			int iTotal = (int)LuaDLL.luaL_checknumber(L, 2);
			RedHeartFlyAnimCtrl.iTotal = iTotal;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_eFlyType(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			// CheckObject validates slot 2 as iTween.EaseType and the cast unboxes it. A
			// mismatched value raises an error, and the field keeps its old value.
			iTween.EaseType eFlyType = (iTween.EaseType)ToLua.CheckObject(L, 2, typeof(iTween.EaseType));
			redHeartFlyAnimCtrl.eFlyType = eFlyType;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index eFlyType on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_randomHeartRange(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			// ToVector2 converts the Lua-side vector in slot 2 into a new struct that replaces the
			// whole field. No single component is updated in place.
			UnityEngine.Vector2 randomHeartRange = ToLua.ToVector2(L, 2);
			redHeartFlyAnimCtrl.randomHeartRange = randomHeartRange;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index randomHeartRange on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_delayTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			float delayTime = (float)LuaDLL.luaL_checknumber(L, 2);
			redHeartFlyAnimCtrl.delayTime = delayTime;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index delayTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bigScale(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			// The whole Vector3 is replaced at once. Lua cannot change a single axis of the stored
			// field without writing all three.
			UnityEngine.Vector3 bigScale = ToLua.ToVector3(L, 2);
			redHeartFlyAnimCtrl.bigScale = bigScale;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index bigScale on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scaleTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			float scaleTime = (float)LuaDLL.luaL_checknumber(L, 2);
			redHeartFlyAnimCtrl.scaleTime = scaleTime;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index scaleTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pbStartBaseCount(IntPtr L)
	{
		try
		{
			// This is truncated to int like the other static counters, and the new value applies
			// to every instance.
			int pbStartBaseCount = (int)LuaDLL.luaL_checknumber(L, 2);
			RedHeartFlyAnimCtrl.pbStartBaseCount = pbStartBaseCount;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heart(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			// CheckUnityObject requires a GameObject in slot 2. The component then holds a
			// reference to that object, not a copy.
			UnityEngine.GameObject heart = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			redHeartFlyAnimCtrl.heart = heart;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index heart on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_starContentAnimator(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			// Slot 2 must be an Animator. A value of any other Unity type raises an error before
			// the field changes.
			UnityEngine.Animator starContentAnimator = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Animator));
			redHeartFlyAnimCtrl.starContentAnimator = starContentAnimator;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index starContentAnimator on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onAllComplete(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			RedHeartFlyAnimCtrl redHeartFlyAnimCtrl = (RedHeartFlyAnimCtrl)obj;
			Action onAllComplete;
			// If slot 2 is a Lua function, DelegateFactory wraps it in a new Action. Anything else
			// must already be an Action object, for example one read earlier through
			// get_onAllComplete.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onAllComplete = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onAllComplete = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			// Plain assignment replaces any previous handler rather than adding to it, so only the
			// Action set most recently stays attached.
			redHeartFlyAnimCtrl.onAllComplete = onAllComplete;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index onAllComplete on a nil value" : e.Message);
		}
	}
}
