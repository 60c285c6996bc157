/*
 * Exposes FW_SettingContent to Lua scripts through ToLua. Register declares a Lua class for the
 * type with a zero-argument New, a __tostring hook and one getter/setter callback pair per member.
 * Each callback is a static LuaCSFunction that reads the instance from Lua stack slot 1, and each
 * setter reads the new value from slot 2, converting between Lua values and the member's C# type.
 * Getters leave one result and return 1, setters leave none and return 0, and every callback
 * catches managed exceptions and passes them to toluaL_exception, which raises them as Lua errors.
 * Register must run on a LuaState before scripts use FW_SettingContent, because the callbacks are
 * only reachable through the names it binds.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Holds only static binding code and declares no fields, so every callback depends solely on the
/// Lua stack it is handed and keeps nothing between calls.
/// </summary>
public class FW_SettingContentWrap
{
	/// <summary>
	/// Empty because nothing in this class reads instance state; creating one has no effect on the
	/// bindings.
	/// </summary>
	public FW_SettingContentWrap()
	{
	}

	/// <summary>
	/// Binds FW_SettingContent into the given LuaState. All RegFunction and RegVar calls must sit
	/// between BeginClass and EndClass so the names land in this class's table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class with typeof(object) as its base, so the Lua class gets no parent with
		// registered FW_SettingContent-specific members.
		L.BeginClass(typeof(FW_SettingContent), typeof(object), null);
		// Scripts build instances with FW_SettingContent.New(); the callback accepts only the
		// zero-argument form.
		L.RegFunction("New", _CreateFW_SettingContent);
		// Lets tostring(obj) in Lua produce the object's string form through ToLua's shared helper
		// rather than a per-type function.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar maps a Lua-visible name to a getter and a setter. The string is what scripts
		// index, so renaming a C# member means changing the string, both callback names and the
		// member access inside both callbacks together. Because both callbacks are passed, every
		// member listed here is readable and writable from Lua.
		L.RegVar("GraphicsQuality", get_GraphicsQuality, set_GraphicsQuality);
		L.RegVar("bMusicOn", get_bMusicOn, set_bMusicOn);
		L.RegVar("bSoundOn", get_bSoundOn, set_bSoundOn);
		L.RegVar("bRefuseInviteOn", get_bRefuseInviteOn, set_bRefuseInviteOn);
		L.RegVar("languageTag", get_languageTag, set_languageTag);
		L.RegVar("bIphoneX", get_bIphoneX, set_bIphoneX);
		L.RegVar("topOffSet", get_topOffSet, set_topOffSet);
		L.RegVar("bottomOffset", get_bottomOffset, set_bottomOffset);
		L.RegVar("bIsCatInHome", get_bIsCatInHome, set_bIsCatInHome);
		L.RegVar("bFirstCanEnterCatHome", get_bFirstCanEnterCatHome, set_bFirstCanEnterCatHome);
		L.RegVar("CatTutorialPiece", get_CatTutorialPiece, set_CatTutorialPiece);
		L.RegVar("LastEnterItemID", get_LastEnterItemID, set_LastEnterItemID);
		L.RegVar("LastEnterStoryItemID", get_LastEnterStoryItemID, set_LastEnterStoryItemID);
		L.RegVar("LastEnterCatItemID", get_LastEnterCatItemID, set_LastEnterCatItemID);
		L.RegVar("bHasFinishEnterGPTutorial", get_bHasFinishEnterGPTutorial, set_bHasFinishEnterGPTutorial);
		L.RegVar("bHasFinishPopFirstVIP", get_bHasFinishPopFirstVIP, set_bHasFinishPopFirstVIP);
		L.RegVar("UserId", get_UserId, set_UserId);
		L.RegVar("SessionId", get_SessionId, set_SessionId);
		// CatRewards, like UserId, SessionId, languageTag, lastServerUrl and todayStr, is
		// exchanged as a string.
		L.RegVar("CatRewards", get_CatRewards, set_CatRewards);
		L.RegVar("bScoreGame", get_bScoreGame, set_bScoreGame);
		L.RegVar("iScoreIntevalTimes", get_iScoreIntevalTimes, set_iScoreIntevalTimes);
		L.RegVar("bPieceHintsOn", get_bPieceHintsOn, set_bPieceHintsOn);
		L.RegVar("lastServerUrl", get_lastServerUrl, set_lastServerUrl);
		L.RegVar("bInCatCallBackTutorial", get_bInCatCallBackTutorial, set_bInCatCallBackTutorial);
		L.RegVar("CanPopTimeActivity", get_CanPopTimeActivity, set_CanPopTimeActivity);
		// LastAdTime and LoginTimeStamp are longs and go through ToLua's int64 helpers instead of
		// plain Lua numbers.
		L.RegVar("LastAdTime", get_LastAdTime, set_LastAdTime);
		L.RegVar("LoginTimeStamp", get_LoginTimeStamp, set_LoginTimeStamp);
		L.RegVar("bPlayInterstitialAd", get_bPlayInterstitialAd, set_bPlayInterstitialAd);
		L.RegVar("todayStr", get_todayStr, set_todayStr);
		// The three list members are exchanged as whole objects; assigning one from Lua replaces
		// the member with the list passed in.
		L.RegVar("NeedNotificationTimeStamps", get_NeedNotificationTimeStamps, set_NeedNotificationTimeStamps);
		L.RegVar("ActivityStartDay", get_ActivityStartDay, set_ActivityStartDay);
		L.RegVar("ActivityEndGroupId", get_ActivityEndGroupId, set_ActivityEndGroupId);
		L.RegVar("lstUnlockTitle", get_lstUnlockTitle, set_lstUnlockTitle);
		L.RegVar("lstUnExpendGBooks", get_lstUnExpendGBooks, set_lstUnExpendGBooks);
		// Closes the class opened above; any new RegVar line belongs before this call.
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateFW_SettingContent(IntPtr L)
	{
		try
		{
			// lua_gettop returns how many values are on the stack: New() gives 0, while New(5)
			// gives 1 and falls through to the error. Calling it with a colon,
			// FW_SettingContent:New(), passes the class table as an argument, so count is 1 and
			// that call fails too.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				FW_SettingContent obj = new FW_SettingContent();
				// Pushes the new object; returning 1 tells Lua to take that single value as the
				// call's result.
				ToLua.PushObject(L, obj);
				return 1;
			}

			// Any nonzero argument count ends here with a Lua error naming the constructor.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FW_SettingContent.New");
		}
		catch (Exception e)
		{
			// Passing null supplies no replacement message, unlike the accessors, so the
			// exception's own text is reported.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GraphicsQuality(IntPtr L)
	{
		// Declared outside the try so the catch can tell whether slot 1 produced an object.
		object o = null;

		try
		{
			// Slot 1 holds the instance being indexed, so obj.GraphicsQuality in Lua arrives with
			// obj at the bottom of the stack.
			o = ToLua.ToObject(L, 1);
			// A nil slot gives null and casting null succeeds, so that failure only shows up as a
			// NullReferenceException on the next line. An object of another type fails here with
			// InvalidCastException while o is already non-null.
			FW_SettingContent obj = (FW_SettingContent)o;
			int ret = obj.GraphicsQuality;
			// The int is pushed as a Lua integer and becomes the value of the index expression.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Worked case: reading GraphicsQuality on nil leaves o null, so the error reads as the
			// nil-value message below; reading it on an object of the wrong type keeps o set and
			// reports the cast exception's own message instead.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GraphicsQuality on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bMusicOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			bool ret = obj.bMusicOn;
			// Booleans cross as Lua booleans, so scripts see true or false rather than 1 or 0.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bMusicOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bSoundOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same nil and cast handling as GraphicsQuality; only the member and the push function
			// differ.
			bool ret = obj.bSoundOn;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bSoundOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bRefuseInviteOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// In Lua only nil and false are falsy, so the pushed boolean works directly in an if
			// test.
			bool ret = obj.bRefuseInviteOn;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bRefuseInviteOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_languageTag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			string ret = obj.languageTag;
			// The C# string is pushed as a Lua string, so scripts receive ordinary text rather
			// than an object.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index languageTag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bIphoneX(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Read exactly like the other boolean members.
			bool ret = obj.bIphoneX;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bIphoneX on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_topOffSet(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			float ret = obj.topOffSet;
			// The float widens to a Lua number (a double) without loss. A value set as 0.1 from
			// Lua reads back as the nearest float, about 0.100000001, because the setter narrows
			// it.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index topOffSet on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bottomOffset(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same float round-trip as topOffSet: what is read back is the narrowed value the
			// setter stored.
			float ret = obj.bottomOffset;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bottomOffset on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bIsCatInHome(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// The nil-value message in the catch names bIsCatInHome, so a script error points at
			// the member that was indexed.
			bool ret = obj.bIsCatInHome;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bIsCatInHome on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bFirstCanEnterCatHome(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read with the same error handling as bMusicOn.
			bool ret = obj.bFirstCanEnterCatHome;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bFirstCanEnterCatHome on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CatTutorialPiece(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Integer members come back as Lua integers holding whatever whole number the setter
			// stored after truncation.
			int ret = obj.CatTutorialPiece;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CatTutorialPiece on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastEnterItemID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Returns the stored int unchanged; no range or validity check is applied on the way
			// out.
			int ret = obj.LastEnterItemID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEnterItemID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastEnterStoryItemID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same integer path as LastEnterItemID.
			int ret = obj.LastEnterStoryItemID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEnterStoryItemID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastEnterCatItemID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same integer path as LastEnterItemID.
			int ret = obj.LastEnterCatItemID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEnterCatItemID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bHasFinishEnterGPTutorial(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read; nothing here depends on the other tutorial flags.
			bool ret = obj.bHasFinishEnterGPTutorial;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bHasFinishEnterGPTutorial on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bHasFinishPopFirstVIP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Reports whatever flag was last stored, either by C# code or by the matching setter.
			bool ret = obj.bHasFinishPopFirstVIP;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bHasFinishPopFirstVIP on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed as a Lua string like languageTag.
			string ret = obj.UserId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UserId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SessionId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed as a Lua string like UserId.
			string ret = obj.SessionId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SessionId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CatRewards(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed as plain text, like the other string members.
			string ret = obj.CatRewards;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CatRewards on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bScoreGame(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read with the shared nil and cast handling.
			bool ret = obj.bScoreGame;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bScoreGame on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_iScoreIntevalTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Integer read; the value is whatever whole number was last stored.
			int ret = obj.iScoreIntevalTimes;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iScoreIntevalTimes on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bPieceHintsOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read with the shared nil and cast handling.
			bool ret = obj.bPieceHintsOn;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bPieceHintsOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lastServerUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed as a Lua string like the other string members.
			string ret = obj.lastServerUrl;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastServerUrl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bInCatCallBackTutorial(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read with the shared nil and cast handling.
			bool ret = obj.bInCatCallBackTutorial;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bInCatCallBackTutorial on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CanPopTimeActivity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read with the shared nil and cast handling.
			bool ret = obj.CanPopTimeActivity;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPopTimeActivity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastAdTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			long ret = obj.LastAdTime;
			// tolua_pushint64 keeps all 64 bits. A double, the type of a plain Lua number, holds
			// integers exactly only up to 2^53, so a long such as 2^53 + 1 would not survive
			// lua_pushnumber.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastAdTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LoginTimeStamp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			long ret = obj.LoginTimeStamp;
			// Uses the int64 path for the same reason as LastAdTime.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LoginTimeStamp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bPlayInterstitialAd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Boolean read with the shared nil and cast handling.
			bool ret = obj.bPlayInterstitialAd;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bPlayInterstitialAd on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_todayStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed as a Lua string like the other string members.
			string ret = obj.todayStr;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index todayStr on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NeedNotificationTimeStamps(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			List<FW_SettingContent.NotificationInfo> ret = obj.NeedNotificationTimeStamps;
			// The list is pushed as a ToLua object of type
			// List<FW_SettingContent.NotificationInfo> rather than built into a Lua table, so
			// scripts work with the list object itself.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedNotificationTimeStamps on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityStartDay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Integer read with the shared nil and cast handling.
			int ret = obj.ActivityStartDay;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ActivityStartDay on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ActivityEndGroupId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Integer read with the shared nil and cast handling.
			int ret = obj.ActivityEndGroupId;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ActivityEndGroupId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lstUnlockTitle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed as an object like NeedNotificationTimeStamps, typed List<int>.
			List<int> ret = obj.lstUnlockTitle;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lstUnlockTitle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lstUnExpendGBooks(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Pushed the same way as lstUnlockTitle.
			List<int> ret = obj.lstUnExpendGBooks;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lstUnExpendGBooks on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GraphicsQuality(IntPtr L)
	{
		object o = null;

		try
		{
			// Slot 1 is the instance and slot 2 the new value, matching Lua's obj.GraphicsQuality
			// = v.
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// luaL_checknumber yields a double and the cast truncates toward zero: 3.9 stores 3
			// and -3.9 stores -3. In an unchecked context, a double outside the int range gives an
			// unspecified int.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.GraphicsQuality = arg0;
			// Returning 0 tells Lua the assignment leaves no results on the stack.
			return 0;
		}
		catch (Exception e)
		{
			// Only o is tested, so while slot 1 is nil any exception caught here, including one
			// from the argument check, is reported with the nil-value message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GraphicsQuality on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bMusicOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Slot 2 is read before the assignment, so a failed check leaves bMusicOn unchanged.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bMusicOn = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bMusicOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bSoundOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bSoundOn = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bSoundOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bRefuseInviteOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bRefuseInviteOn = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bRefuseInviteOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_languageTag(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// ToLua.CheckString reads slot 2 as a string before the assignment, so a rejected
			// argument leaves languageTag as it was.
			string arg0 = ToLua.CheckString(L, 2);
			obj.languageTag = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index languageTag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bIphoneX(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bIphoneX = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bIphoneX on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_topOffSet(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// The double from Lua is narrowed to float. 0.1 becomes about 0.100000001, so a later
			// read does not equal the Lua literal 0.1, and a double beyond the float range becomes
			// infinity.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.topOffSet = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index topOffSet on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bottomOffset(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Narrowed to float the same way as topOffSet.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.bottomOffset = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bottomOffset on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bIsCatInHome(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bIsCatInHome = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bIsCatInHome on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bFirstCanEnterCatHome(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bFirstCanEnterCatHome = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bFirstCanEnterCatHome on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CatTutorialPiece(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Truncated toward zero like GraphicsQuality, so 2.5 stores 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CatTutorialPiece = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CatTutorialPiece on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastEnterItemID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Truncated toward zero like GraphicsQuality; no other check limits which IDs are
			// stored.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LastEnterItemID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEnterItemID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastEnterStoryItemID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same truncating int conversion as LastEnterItemID.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LastEnterStoryItemID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEnterStoryItemID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastEnterCatItemID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same truncating int conversion as LastEnterItemID.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LastEnterCatItemID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastEnterCatItemID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bHasFinishEnterGPTutorial(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bHasFinishEnterGPTutorial = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bHasFinishEnterGPTutorial on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bHasFinishPopFirstVIP(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bHasFinishPopFirstVIP = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bHasFinishPopFirstVIP on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UserId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Read with ToLua.CheckString and stored only after the read succeeds, like
			// languageTag.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UserId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UserId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SessionId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Read with ToLua.CheckString and stored only after the read succeeds.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SessionId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SessionId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CatRewards(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Read with ToLua.CheckString and stored only after the read succeeds.
			string arg0 = ToLua.CheckString(L, 2);
			obj.CatRewards = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CatRewards on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bScoreGame(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bScoreGame = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bScoreGame on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_iScoreIntevalTimes(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Truncated toward zero like GraphicsQuality, so 1.99 stores 1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.iScoreIntevalTimes = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iScoreIntevalTimes on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bPieceHintsOn(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bPieceHintsOn = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bPieceHintsOn on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lastServerUrl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Read with ToLua.CheckString and stored only after the read succeeds.
			string arg0 = ToLua.CheckString(L, 2);
			obj.lastServerUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastServerUrl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bInCatCallBackTutorial(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bInCatCallBackTutorial = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bInCatCallBackTutorial on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CanPopTimeActivity(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CanPopTimeActivity = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPopTimeActivity on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LastAdTime(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// tolua_checkint64 reads slot 2 as a 64-bit integer, matching the getter's
			// tolua_pushint64, so a value read from LastAdTime and written back stores the same
			// long.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.LastAdTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LastAdTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LoginTimeStamp(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same int64 read as LastAdTime, so LoginTimeStamp round-trips through Lua unchanged.
			long arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.LoginTimeStamp = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LoginTimeStamp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bPlayInterstitialAd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Same bool read-then-store order as bMusicOn.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.bPlayInterstitialAd = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bPlayInterstitialAd on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_todayStr(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Read with ToLua.CheckString and stored only after the read succeeds.
			string arg0 = ToLua.CheckString(L, 2);
			obj.todayStr = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index todayStr on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NeedNotificationTimeStamps(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// CheckObject tests slot 2 against the exact list type before the cast; the member is
			// then set to that list object, not merged with the previous one.
			List<FW_SettingContent.NotificationInfo> arg0 = (List<FW_SettingContent.NotificationInfo>)ToLua.CheckObject(L, 2, typeof(List<FW_SettingContent.NotificationInfo>));
			obj.NeedNotificationTimeStamps = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NeedNotificationTimeStamps on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ActivityStartDay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Truncated toward zero like GraphicsQuality.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ActivityStartDay = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ActivityStartDay on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ActivityEndGroupId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Truncated toward zero like GraphicsQuality.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ActivityEndGroupId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ActivityEndGroupId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lstUnlockTitle(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// The check is made against typeof(List<int>), and the cast then hands that list to
			// the member, replacing the previous one.
			List<int> arg0 = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			obj.lstUnlockTitle = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lstUnlockTitle on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lstUnExpendGBooks(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			FW_SettingContent obj = (FW_SettingContent)o;
			// Checked and assigned the same way as lstUnlockTitle.
			List<int> arg0 = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			obj.lstUnExpendGBooks = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Same nil-instance reporting as the other setters: with slot 1 nil, the message names
			// lstUnExpendGBooks regardless of which step threw.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lstUnExpendGBooks on a nil value" : e.Message);
		}
	}
}
