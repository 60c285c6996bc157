/*
 * Exposes ScrollContentExpand to a ToLua LuaState. Register declares the class with MonoBehaviour
 * as its base and binds each public method and field to a static callback. Every callback follows
 * one stack protocol: slot 1 holds the component and later slots hold the arguments. The callback
 * calls through to the component, pushes any result and returns how many values it pushed.
 * Exceptions are caught and turned into Lua errors by toluaL_exception. Delegate arguments accept
 * either a Lua function, wrapped through DelegateFactory, or an existing delegate object.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using ScrollContentExpand = Common.UI.Components.ScrollContentExpand;

public class Common_UI_Components_ScrollContentExpandWrap
{
	/// <summary>
	/// The strings given here are the names Lua uses, so a C# method can be renamed without
	/// breaking scripts as long as its string stays the same; every registration must sit between
	/// BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ScrollContentExpand), typeof(MonoBehaviour), null);
		L.RegFunction("GetTweenSpeed", GetTweenSpeed);
		L.RegFunction("GetPaddingTop", GetPaddingTop);
		L.RegFunction("IsInShowList", IsInShowList);
		L.RegFunction("Init", Init);
		L.RegFunction("SetHeights", SetHeights);
		L.RegFunction("SetHeight", SetHeight);
		L.RegFunction("GetCurVerticlePos", GetCurVerticlePos);
		L.RegFunction("GetContentTotalHeight", GetContentTotalHeight);
		L.RegFunction("RefreshCount", RefreshCount);
		L.RegFunction("AddResetItemListener", AddResetItemListener);
		L.RegFunction("RemoveAllResetItemListener", RemoveAllResetItemListener);
		L.RegFunction("RegisterScrollOutEvent", RegisterScrollOutEvent);
		L.RegFunction("RemoveScrollOutEvent", RemoveScrollOutEvent);
		L.RegFunction("RegisterRepositionOutEvent", RegisterRepositionOutEvent);
		L.RegFunction("RemoveRepositionOutEvent", RemoveRepositionOutEvent);
		L.RegFunction("ScrollToBottom", ScrollToBottom);
		L.RegFunction("ScrollToTop", ScrollToTop);
		L.RegFunction("ScrollToPosition", ScrollToPosition);
		L.RegFunction("ResetVerticalContentItem", ResetVerticalContentItem);
		L.RegFunction("RefreshAllContentItems", RefreshAllContentItems);
		L.RegFunction("TweenVerticlePosition", TweenVerticlePosition);
		L.RegFunction("SetToTop", SetToTop);
		L.RegFunction("GetTopPosByIndex", GetTopPosByIndex);
		L.RegFunction("ResortPos", ResortPos);
		L.RegFunction("ResetVerticlePosition", ResetVerticlePosition);
		L.RegFunction("ReOffsetPositionY", ReOffsetPositionY);
		L.RegFunction("ExtendContendHeight", ExtendContendHeight);
		L.RegFunction("RefreshContentItem", RefreshContentItem);
		// OnDestroy is callable from Lua as well, so a script can run the cleanup explicitly.
		L.RegFunction("OnDestroy", OnDestroy);
		// Lua's == on two such objects goes to op_Equality, and tostring uses ToLua's shared
		// formatter.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar pairs a getter with a setter; scrollRect and ContentIndexList pass null as the
		// setter, so Lua can read them but not assign them.
		L.RegVar("tweenSpeed", get_tweenSpeed, set_tweenSpeed);
		L.RegVar("IsDrag", get_IsDrag, set_IsDrag);
		L.RegVar("onResetItem", get_onResetItem, set_onResetItem);
		L.RegVar("onInitComplete", get_onInitComplete, set_onInitComplete);
		L.RegVar("onScrollOutRemoveAsycnTask", get_onScrollOutRemoveAsycnTask, set_onScrollOutRemoveAsycnTask);
		L.RegVar("onRepositionOutRemoveAsycnTask", get_onRepositionOutRemoveAsycnTask, set_onRepositionOutRemoveAsycnTask);
		L.RegVar("bUseTopOffSet", get_bUseTopOffSet, set_bUseTopOffSet);
		L.RegVar("scrollRect", get_scrollRect, null);
		L.RegVar("ContentItemList", get_ContentItemList, set_ContentItemList);
		L.RegVar("ContentIndexList", get_ContentIndexList, null);
		L.RegVar("IsExtendBefore", get_IsExtendBefore, set_IsExtendBefore);
		L.EndClass();
	}

	/// <summary>
	/// CheckObject raises a Lua type error if slot 1 is not a ScrollContentExpand. The method
	/// wrappers use it, while the field accessors use ToObject and report a nil self through
	/// NilMessage.
	/// </summary>
	static ScrollContentExpand CheckSelf(IntPtr L)
	{
		return (ScrollContentExpand)ToLua.CheckObject(L, 1, typeof(ScrollContentExpand));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTweenSpeed(IntPtr L)
	{
		try
		{
			// The count includes self, so 1 means the Lua call passes no other arguments.
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// The float is pushed as a Lua number, and the 1 returned is the number of results Lua
			// receives.
			LuaDLL.lua_pushnumber(L, obj.GetTweenSpeed());
			return 1;
		}
		catch (Exception e)
		{
			// The caught exception is raised as a Lua error, and the value from toluaL_exception
			// is handed straight back to Lua.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPaddingTop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// GetPadding is read on every call, so a padding change made in the layout shows up at
			// once.
			LuaDLL.lua_pushnumber(L, obj.GetPaddingTop());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsInShowList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// luaL_checknumber yields a double, and the cast to int truncates toward zero, so 2.9
			// from Lua becomes index 2.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			// The index goes unchanged to IsInShowList, which checks it directly against the
			// shown-index list.
			LuaDLL.lua_pushboolean(L, obj.IsInShowList(index));
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			// Four slots are expected: self, totalCnt, isExtendBefore and showHeight; a wrong
			// count fails before any argument is read.
			ToLua.CheckArgsCount(L, 4);
			ScrollContentExpand obj = CheckSelf(L);
			int totalCnt = (int)LuaDLL.luaL_checknumber(L, 2);
			// luaL_checkboolean requires an actual Lua boolean in slot 3; a number there raises an
			// error.
			bool isExtendBefore = LuaDLL.luaL_checkboolean(L, 3);
			float showHeight = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.Init(totalCnt, isExtendBefore, showHeight);
			// Init gives no result, so 0 is returned; problems such as a missing viewport are
			// logged inside Init and are not raised to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHeights(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// CheckNumberArray turns a Lua array of numbers into a float[]; SetHeights then
			// rejects it if its length differs from the row count.
			float[] heights = ToLua.CheckNumberArray<float>(L, 2);
			obj.SetHeights(heights);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHeight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ScrollContentExpand obj = CheckSelf(L);
			// An index outside the height list throws inside SetHeight and comes back to Lua as an
			// error through the catch below.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			float height = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.SetHeight(index, height);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurVerticlePos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// triggerCount is truncated from a Lua number and passed on as is.
			int triggerCount = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaDLL.lua_pushnumber(L, obj.GetCurVerticlePos(triggerCount));
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetContentTotalHeight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// The stored TotalSize is pushed without being recomputed.
			LuaDLL.lua_pushnumber(L, obj.GetContentTotalHeight());
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshCount(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ScrollContentExpand obj = CheckSelf(L);
			// Both counts are truncated from Lua numbers; count is checked against the pool size
			// inside RefreshCount, and newTotalCount becomes the new total.
			int count = (int)LuaDLL.luaL_checknumber(L, 2);
			int newTotalCount = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.RefreshCount(count, newTotalCount);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddResetItemListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			UnityAction<GameObject, int> call = null;

			// A value that is not a function must already be a UnityAction<GameObject, int>, or
			// CheckObject raises a type error; a Lua function is wrapped into a new delegate by
			// DelegateFactory.
			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				call = (UnityAction<GameObject, int>)ToLua.CheckObject(L, 2, typeof(UnityAction<GameObject, int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				call = DelegateFactory.CreateDelegate(typeof(UnityAction<GameObject, int>), func) as UnityAction<GameObject, int>;
			}

			// Each call adds one more listener alongside those already on the event.
			obj.AddResetItemListener(call);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveAllResetItemListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// This clears every listener on onResetItem, whichever side added it.
			obj.RemoveAllResetItemListener();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegisterScrollOutEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// Starts null and is then set by one of the two branches below.
			Action<int> callback = null;

			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				callback = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				callback = DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>;
			}

			// The stored callback is replaced, so a second registration discards the first one.
			obj.RegisterScrollOutEvent(callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveScrollOutEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// Afterwards no scroll-out callback is stored on the component.
			obj.RemoveScrollOutEvent();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RegisterRepositionOutEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// Uses the same function-or-delegate conversion as RegisterScrollOutEvent, with
			// List<int> as the delegate's parameter.
			Action<List<int>> callback = null;

			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				callback = (Action<List<int>>)ToLua.CheckObject(L, 2, typeof(Action<List<int>>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				callback = DelegateFactory.CreateDelegate(typeof(Action<List<int>>), func) as Action<List<int>>;
			}

			// This also replaces any earlier reposition callback.
			obj.RegisterRepositionOutEvent(callback);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveRepositionOutEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// Afterwards no reposition callback is stored on the component.
			obj.RemoveRepositionOutEvent();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScrollToBottom(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// Only x comes from Lua; ScrollToBottom fixes y at 0.
			float normalizePosX = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ScrollToBottom(normalizePosX);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScrollToTop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// Only x comes from Lua; ScrollToTop fixes y at 1.
			float normalizePosX = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ScrollToTop(normalizePosX);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScrollToPosition(IntPtr L)
	{
		try
		{
			// Three slots: self, then x and y in the ScrollRect's normalized space.
			ToLua.CheckArgsCount(L, 3);
			ScrollContentExpand obj = CheckSelf(L);
			float normalizePosX = (float)LuaDLL.luaL_checknumber(L, 2);
			float normalizePosY = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.ScrollToPosition(normalizePosX, normalizePosY);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetVerticalContentItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			ScrollContentExpand obj = CheckSelf(L);
			// CheckUnityObject requires slot 2 to be a GameObject.
			GameObject item = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			// This index is in shown-row terms; the component turns it into a data index before
			// rebinding the item.
			int index = (int)LuaDLL.luaL_checknumber(L, 3);
			bool isNotifyEvent = LuaDLL.luaL_checkboolean(L, 4);
			obj.ResetVerticalContentItem(item, index, isNotifyEvent);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshAllContentItems(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// Rebinds every pooled item to its shown index without notifying listeners.
			obj.RefreshAllContentItems();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TweenVerticlePosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			ScrollContentExpand obj = CheckSelf(L);
			// Both values are data indices; the component converts them to shown indices itself.
			int fromContentIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			int toContentIndex = (int)LuaDLL.luaL_checknumber(L, 3);
			// time is stored by the component, while the tween is set up with tweenSpeed.
			float time = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.TweenVerticlePosition(fromContentIndex, toContentIndex, time);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetToTop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// contentIndex is a data index; the row it names is laid out starting from the top.
			int contentIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetToTop(contentIndex);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTopPosByIndex(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			int contentIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			Vector3 pos = obj.GetTopPosByIndex(contentIndex);
			// The Vector3 is pushed as one Lua value, so 1 is returned.
			ToLua.Push(L, pos);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResortPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// Rows up to and including destDataIndex stack downward, and later rows are placed
			// relative to the running total.
			int destDataIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ResortPos(destDataIndex);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetVerticlePosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ScrollContentExpand obj = CheckSelf(L);
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			// The item is rebuilt, then its local y is set to this value.
			float verticlePosition = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.ResetVerticlePosition(index, verticlePosition);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReOffsetPositionY(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// val shifts the content's anchored y by that amount.
			float val = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ReOffsetPositionY(val);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ExtendContendHeight(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// val is added to the content height and may be negative.
			float val = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.ExtendContendHeight(val);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshContentItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ScrollContentExpand obj = CheckSelf(L);
			// Only this row is reset; other rows are left as they are.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RefreshContentItem(index);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ScrollContentExpand obj = CheckSelf(L);
			// Called this way it does not destroy the object; it clears listeners, removes the
			// scroll listener while playing, and kills the tween.
			obj.OnDestroy();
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
			// ToObject does not check types, so either side may be nil; a value that is not a
			// UnityEngine.Object makes the cast throw, which ends in the catch.
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == also treats a destroyed object as equal to null.
			LuaDLL.lua_pushboolean(L, left == right);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// With name "tweenSpeed" and a nil self, the text is "attempt to index tweenSpeed on a nil
	/// value"; otherwise the exception's own message is kept.
	/// </summary>
	static string NilMessage(object o, string name, Exception e)
	{
		return o == null ? "attempt to index " + name + " on a nil value" : e.Message;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tweenSpeed(IntPtr L)
	{
		// Declared outside the try so that the catch can see whether self was nil.
		object o = null;

		try
		{
			// With a nil self, o stays null, reading the field throws NullReferenceException, and
			// NilMessage reports it as indexing a nil value.
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			LuaDLL.lua_pushnumber(L, obj.tweenSpeed);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "tweenSpeed", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsDrag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Returns whatever ResortPos or a setter last stored.
			LuaDLL.lua_pushboolean(L, obj.IsDrag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "IsDrag", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onResetItem(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// The field can be null until AddResetItemListener or the setter has run, because the
			// event is created on demand.
			Common.UI.Components.OnResetItemEvent ret = obj.onResetItem;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onResetItem", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onInitComplete(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Pushes the component's current init-complete event object.
			Common.UI.Components.OnInitCompleteEvent ret = obj.onInitComplete;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onInitComplete", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onScrollOutRemoveAsycnTask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Pushes the stored callback, which is null after RemoveScrollOutEvent.
			Action<int> ret = obj.onScrollOutRemoveAsycnTask;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onScrollOutRemoveAsycnTask", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onRepositionOutRemoveAsycnTask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Pushes the stored reposition callback, which is null after RemoveRepositionOutEvent.
			Action<List<int>> ret = obj.onRepositionOutRemoveAsycnTask;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onRepositionOutRemoveAsycnTask", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_bUseTopOffSet(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Pushes the inspector flag as a Lua boolean.
			LuaDLL.lua_pushboolean(L, obj.bUseTopOffSet);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "bUseTopOffSet", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_scrollRect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Read-only from Lua, since Register gives it no setter.
			UnityEngine.UI.ScrollRect ret = obj.scrollRect;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "scrollRect", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ContentItemList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Pushes the pooled item list itself, not a new list.
			List<GameObject> ret = obj.ContentItemList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "ContentItemList", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ContentIndexList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// ContentIndexList has a private setter in C#, so Lua can only read it.
			List<int> ret = obj.ContentIndexList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "ContentIndexList", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsExtendBefore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Reflects the direction last set by Init or by the setter below.
			LuaDLL.lua_pushboolean(L, obj.IsExtendBefore);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "IsExtendBefore", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tweenSpeed(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// No range check happens here; the inspector tooltip asks for a value above 0, and
			// TweenVerticlePosition passes this value to the tween.
			obj.tweenSpeed = (float)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "tweenSpeed", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsDrag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Overwrites the flag that ResortPos otherwise derives from the scroll velocity.
			obj.IsDrag = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "IsDrag", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onResetItem(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// The whole event object is replaced, so listeners on the previous object are no
			// longer reached through onResetItem.
			obj.onResetItem = (Common.UI.Components.OnResetItemEvent)ToLua.CheckObject(L, 2, typeof(Common.UI.Components.OnResetItemEvent));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onResetItem", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onInitComplete(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// CheckObject requires an OnInitCompleteEvent instance in slot 2.
			obj.onInitComplete = (Common.UI.Components.OnInitCompleteEvent)ToLua.CheckObject(L, 2, typeof(Common.UI.Components.OnInitCompleteEvent));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onInitComplete", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onScrollOutRemoveAsycnTask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			Action<int> callback = null;

			// Uses the same function-or-delegate conversion as RegisterScrollOutEvent, and
			// assigning here has the same replacing effect.
			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				callback = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				callback = DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>;
			}

			obj.onScrollOutRemoveAsycnTask = callback;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onScrollOutRemoveAsycnTask", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onRepositionOutRemoveAsycnTask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			Action<List<int>> callback = null;

			// Uses the same conversion for the List<int> callback and replaces any earlier one.
			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				callback = (Action<List<int>>)ToLua.CheckObject(L, 2, typeof(Action<List<int>>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				callback = DelegateFactory.CreateDelegate(typeof(Action<List<int>>), func) as Action<List<int>>;
			}

			obj.onRepositionOutRemoveAsycnTask = callback;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "onRepositionOutRemoveAsycnTask", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_bUseTopOffSet(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Sets the inspector flag from a Lua boolean.
			obj.bUseTopOffSet = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "bUseTopOffSet", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ContentItemList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// The private _contentItemList alias reads this field, so every method works on the
			// new list immediately.
			obj.ContentItemList = (List<GameObject>)ToLua.CheckObject(L, 2, typeof(List<GameObject>));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "ContentItemList", e));
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsExtendBefore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ScrollContentExpand obj = (ScrollContentExpand)o;
			// Changing this from Lua leaves mShowVerticalNormalizedPosition as it is; only Init
			// and SetToTop derive that value from the direction.
			obj.IsExtendBefore = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, NilMessage(o, "IsExtendBefore", e));
		}
	}
}
