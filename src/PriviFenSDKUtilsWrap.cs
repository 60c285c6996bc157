/*
 * Lets Lua scripts drive PriviFenSDKUtils. Register builds a class table holding method entries,
 * eleven read-only string keys, the Instance and isLoadingViewShow properties and three
 * notification events. Every other method is a callback that the Lua runtime invokes with a raw
 * state pointer. Each callback checks the argument count and types, turns Lua numbers, strings and
 * booleans into C# values, calls the matching member, pushes any return value, and turns
 * exceptions into Lua errors. The wrapper keeps no state of its own; handlers added through the
 * event setters are stored on the PriviFenSDKUtils object. Register has to run on a LuaState
 * before any script uses these names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;

/// <summary>
/// Lua binding for PriviFenSDKUtils. Each method reads its arguments from the Lua stack, calls the
/// matching member, and returns how many values it pushed back.
/// </summary>
public class PriviFenSDKUtilsWrap
{
	/// <summary>
	/// Builds the Lua-side class table for PriviFenSDKUtils on L. Every RegFunction and RegVar call
	/// attaches to the class that BeginClass opened, so all of them must stay between BeginClass
	/// and EndClass. Lua knows each entry only by the string given here, so renaming a C# wrapper
	/// method changes nothing for scripts unless the string changes too.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Giving MonoBehaviour as the base class links this table to the registered MonoBehaviour
		// type, so scripts can reach inherited Unity members on the same object.
		L.BeginClass(typeof(PriviFenSDKUtils), typeof(UnityEngine.MonoBehaviour), null);
		// Initialize, UrlEncode and ASCIIString wrap static members and take no object, so Lua
		// calls them with a dot. The entries from SetLevelEnterTime to receiveRemoteNotification
		// check for a PriviFenSDKUtils at slot 1, so they need a colon call or the object passed
		// first.
		L.RegFunction("Initialize", new LuaCSFunction(PriviFenSDKUtilsWrap.Initialize));
		L.RegFunction("SetLevelEnterTime", new LuaCSFunction(PriviFenSDKUtilsWrap.SetLevelEnterTime));
		L.RegFunction("SetLevelUsedTime", new LuaCSFunction(PriviFenSDKUtilsWrap.SetLevelUsedTime));
		L.RegFunction("getLevelUsedTime", new LuaCSFunction(PriviFenSDKUtilsWrap.getLevelUsedTime));
		L.RegFunction("UrlEncode", new LuaCSFunction(PriviFenSDKUtilsWrap.UrlEncode));
		L.RegFunction("ASCIIString", new LuaCSFunction(PriviFenSDKUtilsWrap.ASCIIString));
		L.RegFunction("GetLastReportLevelFirstTime", new LuaCSFunction(PriviFenSDKUtilsWrap.GetLastReportLevelFirstTime));
		L.RegFunction("SaveLastReportLevelFirstTime", new LuaCSFunction(PriviFenSDKUtilsWrap.SaveLastReportLevelFirstTime));
		L.RegFunction("GetLastReportFirstTime", new LuaCSFunction(PriviFenSDKUtilsWrap.GetLastReportFirstTime));
		L.RegFunction("ReportFirstLogin", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirstLogin));
		L.RegFunction("ReportFirstCatEnter", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirstCatEnter));
		L.RegFunction("ReportFirstCatFinish", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirstCatFinish));
		L.RegFunction("ReportFirstMianEnter", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirstMianEnter));
		L.RegFunction("ReportFirstLevelEnter", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirstLevelEnter));
		L.RegFunction("ReportFirstLevelFinish", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirstLevelFinish));
		L.RegFunction("ReportFirst", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFirst));
		// ReporCat and ReporSubscription keep the same spelling as the C# members, so Lua code has
		// to use these exact names.
		L.RegFunction("ReporCat", new LuaCSFunction(PriviFenSDKUtilsWrap.ReporCat));
		L.RegFunction("SetSubscriptionState", new LuaCSFunction(PriviFenSDKUtilsWrap.SetSubscriptionState));
		L.RegFunction("SetSubscriptionScence", new LuaCSFunction(PriviFenSDKUtilsWrap.SetSubscriptionScence));
		L.RegFunction("SetSubscriptionOperation", new LuaCSFunction(PriviFenSDKUtilsWrap.SetSubscriptionOperation));
		L.RegFunction("ReporSubscription", new LuaCSFunction(PriviFenSDKUtilsWrap.ReporSubscription));
		L.RegFunction("ReportFPS", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportFPS));
		L.RegFunction("ReportStart", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportStart));
		L.RegFunction("SetDiamondScence", new LuaCSFunction(PriviFenSDKUtilsWrap.SetDiamondScence));
		L.RegFunction("SetDiamondAction", new LuaCSFunction(PriviFenSDKUtilsWrap.SetDiamondAction));
		L.RegFunction("SetDiamondlevelId", new LuaCSFunction(PriviFenSDKUtilsWrap.SetDiamondlevelId));
		L.RegFunction("SetDiamondUnitId", new LuaCSFunction(PriviFenSDKUtilsWrap.SetDiamondUnitId));
		L.RegFunction("SetDiamondConsumption", new LuaCSFunction(PriviFenSDKUtilsWrap.SetDiamondConsumption));
		L.RegFunction("ReportConsumDiamond", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportConsumDiamond));
		L.RegFunction("ReportBuyDiamond", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportBuyDiamond));
		L.RegFunction("ReportDiamond", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportDiamond));
		// The third argument must be a C# Dictionary<string, object> userdata, because the wrapper
		// checks that exact type at slot 3.
		L.RegFunction("ReportInfocDictionaryData", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportInfocDictionaryData));
		L.RegFunction("GetTimeStamp", new LuaCSFunction(PriviFenSDKUtilsWrap.GetTimeStamp));
		L.RegFunction("showLoadingView", new LuaCSFunction(PriviFenSDKUtilsWrap.showLoadingView));
		L.RegFunction("dismissLoadingView", new LuaCSFunction(PriviFenSDKUtilsWrap.dismissLoadingView));
		L.RegFunction("getCurrentTime", new LuaCSFunction(PriviFenSDKUtilsWrap.getCurrentTime));
		L.RegFunction("getNetworkStatus", new LuaCSFunction(PriviFenSDKUtilsWrap.getNetworkStatus));
		L.RegFunction("getDeviceId", new LuaCSFunction(PriviFenSDKUtilsWrap.getDeviceId));
		// InfocEvent is the one instance entry with no fixed argument count. Its wrapper collects
		// everything after the event id into an object array.
		L.RegFunction("InfocEvent", new LuaCSFunction(PriviFenSDKUtilsWrap.InfocEvent));
		L.RegFunction("InitPriviFenSDK", new LuaCSFunction(PriviFenSDKUtilsWrap.InitPriviFenSDK));
		L.RegFunction("unInitPromotionSdk", new LuaCSFunction(PriviFenSDKUtilsWrap.unInitPromotionSdk));
		L.RegFunction("PullCloudConfigData", new LuaCSFunction(PriviFenSDKUtilsWrap.PullCloudConfigData));
		L.RegFunction("SetUnityInit", new LuaCSFunction(PriviFenSDKUtilsWrap.SetUnityInit));
		L.RegFunction("CanShowSmallVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowSmallVideo));
		L.RegFunction("ShowSmallVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.ShowSmallVideo));
		L.RegFunction("HideSmallVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.HideSmallVideo));
		L.RegFunction("CanShowOpenScreen", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowOpenScreen));
		L.RegFunction("ShowOpenScreen", new LuaCSFunction(PriviFenSDKUtilsWrap.ShowOpenScreen));
		L.RegFunction("CanShowInsertScreen", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowInsertScreen));
		L.RegFunction("ShowInsertScreen", new LuaCSFunction(PriviFenSDKUtilsWrap.ShowInsertScreen));
		L.RegFunction("CanShowResultCard", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowResultCard));
		L.RegFunction("GetResultCardData", new LuaCSFunction(PriviFenSDKUtilsWrap.GetResultCardData));
		L.RegFunction("ClickResultCard", new LuaCSFunction(PriviFenSDKUtilsWrap.ClickResultCard));
		L.RegFunction("CanShowSettingCardRedDot", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowSettingCardRedDot));
		L.RegFunction("CanShowSettingCard", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowSettingCard));
		L.RegFunction("GetSettingCardData", new LuaCSFunction(PriviFenSDKUtilsWrap.GetSettingCardData));
		L.RegFunction("ClickSettingCard", new LuaCSFunction(PriviFenSDKUtilsWrap.ClickSettingCard));
		L.RegFunction("CanShowFamilyGamesRedDot", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowFamilyGamesRedDot));
		L.RegFunction("CanShowFamilyGamesCard", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowFamilyGamesCard));
		L.RegFunction("GetFamilyGamesData", new LuaCSFunction(PriviFenSDKUtilsWrap.GetFamilyGamesData));
		L.RegFunction("ClickFamilyGameCard", new LuaCSFunction(PriviFenSDKUtilsWrap.ClickFamilyGameCard));
		L.RegFunction("IsInnerPushAppInstalled", new LuaCSFunction(PriviFenSDKUtilsWrap.IsInnerPushAppInstalled));
		L.RegFunction("CanShowRewardedVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowRewardedVideo));
		L.RegFunction("ShowRewardedVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.ShowRewardedVideo));
		L.RegFunction("CanShowHitTopRewardedVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.CanShowHitTopRewardedVideo));
		L.RegFunction("ShowHitTopRewardedVideo", new LuaCSFunction(PriviFenSDKUtilsWrap.ShowHitTopRewardedVideo));
		L.RegFunction("ReportData", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportData));
		L.RegFunction("ReportEvent", new LuaCSFunction(PriviFenSDKUtilsWrap.ReportEvent));
		L.RegFunction("getIntValue", new LuaCSFunction(PriviFenSDKUtilsWrap.getIntValue));
		L.RegFunction("getLongValue", new LuaCSFunction(PriviFenSDKUtilsWrap.getLongValue));
		L.RegFunction("getBooleanValue", new LuaCSFunction(PriviFenSDKUtilsWrap.getBooleanValue));
		L.RegFunction("getDoubleValue", new LuaCSFunction(PriviFenSDKUtilsWrap.getDoubleValue));
		L.RegFunction("getStringValue", new LuaCSFunction(PriviFenSDKUtilsWrap.getStringValue));
		L.RegFunction("LoadFeedback", new LuaCSFunction(PriviFenSDKUtilsWrap.LoadFeedback));
		L.RegFunction("scheduleLocalNotification", new LuaCSFunction(PriviFenSDKUtilsWrap.scheduleLocalNotification));
		L.RegFunction("cancelledNotification", new LuaCSFunction(PriviFenSDKUtilsWrap.cancelledNotification));
		L.RegFunction("showGifIcon", new LuaCSFunction(PriviFenSDKUtilsWrap.showGifIcon));
		L.RegFunction("hideGifIcon", new LuaCSFunction(PriviFenSDKUtilsWrap.hideGifIcon));
		// The entries from onFamilyGamesPushUpdate to receiveRemoteNotification are plain methods
		// that take one string and can be called directly from Lua. They are registered apart from
		// the three event properties further down.
		L.RegFunction("onFamilyGamesPushUpdate", new LuaCSFunction(PriviFenSDKUtilsWrap.onFamilyGamesPushUpdate));
		L.RegFunction("onSettingsPushUpdate", new LuaCSFunction(PriviFenSDKUtilsWrap.onSettingsPushUpdate));
		L.RegFunction("onVideoClosed", new LuaCSFunction(PriviFenSDKUtilsWrap.onVideoClosed));
		L.RegFunction("onLoadSuccess", new LuaCSFunction(PriviFenSDKUtilsWrap.onLoadSuccess));
		L.RegFunction("onLoadError", new LuaCSFunction(PriviFenSDKUtilsWrap.onLoadError));
		L.RegFunction("onVideoShow", new LuaCSFunction(PriviFenSDKUtilsWrap.onVideoShow));
		L.RegFunction("onVideoShowFail", new LuaCSFunction(PriviFenSDKUtilsWrap.onVideoShowFail));
		L.RegFunction("userAgreeReceiveNotification", new LuaCSFunction(PriviFenSDKUtilsWrap.userAgreeReceiveNotification));
		L.RegFunction("receiveLocalNotification", new LuaCSFunction(PriviFenSDKUtilsWrap.receiveLocalNotification));
		L.RegFunction("receiveRemoteNotification", new LuaCSFunction(PriviFenSDKUtilsWrap.receiveRemoteNotification));
		// Routes Lua's == between two PriviFenSDKUtils userdata through op_Equality, so it follows
		// Unity's equality and not raw userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(PriviFenSDKUtilsWrap.op_Equality));
		// __tostring goes to ToLua's shared op_ToString and not to any member of this wrapper.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// A null setter makes each of these eleven key names read-only from Lua. Every read runs
		// the getter, which pushes a string literal held in this wrapper.
		L.RegVar("iPolyPixelLevelEnterTime", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelLevelEnterTime), null);
		L.RegVar("iPolyPixelLevelUsedTime", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelLevelUsedTime), null);
		L.RegVar("strSubscriptionStateKey", new LuaCSFunction(PriviFenSDKUtilsWrap.get_strSubscriptionStateKey), null);
		L.RegVar("iPolyPixelSubscriptioniScene", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelSubscriptioniScene), null);
		L.RegVar("iPolyPixelSubscriptioniOperation", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelSubscriptioniOperation), null);
		L.RegVar("iPolyPixelStart", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelStart), null);
		L.RegVar("iPolyPixelCMPDiamondiScene", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelCMPDiamondiScene), null);
		L.RegVar("iPolyPixelCMPDiamondiAction", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelCMPDiamondiAction), null);
		L.RegVar("iPolyPixelCMPDiamondLevelId", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelCMPDiamondLevelId), null);
		L.RegVar("iPolyPixelCMPDiamondiUnitId", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelCMPDiamondiUnitId), null);
		L.RegVar("iPolyPixelCMPDiamondiConsumption", new LuaCSFunction(PriviFenSDKUtilsWrap.get_iPolyPixelCMPDiamondiConsumption), null);
		// Instance is static on the C# side, so its getter does not read the stack. Its setter
		// takes the new value from slot 2.
		L.RegVar("Instance", new LuaCSFunction(PriviFenSDKUtilsWrap.get_Instance), new LuaCSFunction(PriviFenSDKUtilsWrap.set_Instance));
		// isLoadingViewShow is per object: both accessors read the object from slot 1 before
		// touching the field.
		L.RegVar("isLoadingViewShow", new LuaCSFunction(PriviFenSDKUtilsWrap.get_isLoadingViewShow), new LuaCSFunction(PriviFenSDKUtilsWrap.set_isLoadingViewShow));
		// Each of the three events gets a getter and a setter. The getter hands Lua an EventObject
		// that names the event. Handlers are only added or removed when that object comes back
		// through the setter.
		L.RegVar("onUserAgreeReceiveNotificationEvent", new LuaCSFunction(PriviFenSDKUtilsWrap.get_onUserAgreeReceiveNotificationEvent), new LuaCSFunction(PriviFenSDKUtilsWrap.set_onUserAgreeReceiveNotificationEvent));
		L.RegVar("onReceiveLocalNotificationEvent", new LuaCSFunction(PriviFenSDKUtilsWrap.get_onReceiveLocalNotificationEvent), new LuaCSFunction(PriviFenSDKUtilsWrap.set_onReceiveLocalNotificationEvent));
		L.RegVar("onReceiveRemoteNotificationEvent", new LuaCSFunction(PriviFenSDKUtilsWrap.get_onReceiveRemoteNotificationEvent), new LuaCSFunction(PriviFenSDKUtilsWrap.set_onReceiveRemoteNotificationEvent));
		// Closes the class that BeginClass opened, so it must come after every registration above.
		L.EndClass();
	}
	
	/// <summary>
	/// This attribute marks a static method that native Lua code may call back into, which
	/// ahead-of-time Unity builds need. Every wrapper callback below carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Initialize(IntPtr L)
	{
		// result holds how many values the callback pushed, and Lua takes that many from the top
		// of the stack as the call's return values. It stays 0 here because Initialize returns
		// nothing.
		int result;
		try
		{
			// Zero arguments are expected. A colon call such as Instance:Initialize() puts the
			// object at slot 1 and fails this check.
			ToLua.CheckArgsCount(L, 0);
			PriviFenSDKUtils.Initialize();
			result = 0;
		}
		catch (Exception e)
		{
			// Catching here stops a C# exception from leaving the callback into native Lua code.
			// toluaL_exception reports it as a Lua error instead, and every method below ends with
			// the same catch.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetLevelEnterTime(IntPtr L)
	{
		int result;
		try
		{
			// The count includes self at index 1, from a colon call, so 2 means one real argument.
			// CheckObject raises an error if index 1 is not a PriviFenSDKUtils.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// luaL_checknumber takes a number or a numeric string such as "12" and raises an error
			// for anything else. The (int) cast then drops the fraction toward zero, so 12.9
			// becomes 12 and -3.5 becomes -3.
			int time = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetLevelEnterTime(time);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetLevelUsedTime(IntPtr L)
	{
		int result;
		try
		{
			// Expects the object, the level and the used time. Instance:SetLevelUsedTime(4, 95)
			// reaches SetLevelUsedTime(4, 95); Instance:SetLevelUsedTime(4) stops at the count
			// check.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			int usedtime = (int)LuaDLL.luaL_checknumber(L, 3);
			priviFenSDKUtils.SetLevelUsedTime(level, usedtime);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getLevelUsedTime(IntPtr L)
	{
		int result;
		try
		{
			// defaultValue is required. With only the object and the level, the stack holds 2
			// values and this check raises an error.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			int defaultValue = (int)LuaDLL.luaL_checknumber(L, 3);
			int levelUsedTime = priviFenSDKUtils.getLevelUsedTime(level, defaultValue);
			// lua_pushinteger hands the int to Lua as an integer, and result = 1 makes it the
			// call's only return value.
			LuaDLL.lua_pushinteger(L, levelUsedTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int UrlEncode(IntPtr L)
	{
		int result;
		try
		{
			// The overload is chosen by argument count first and by types second, because the two
			// static overloads differ in both. UrlEncode("a b", true) takes the first branch;
			// UrlEncode("a b", enc, true) takes the second, where enc has to be a C# Encoding
			// userdata.
			int count = LuaDLL.lua_gettop(L);
			// TypeChecker.CheckTypes tests the slots from 1 onward and returns false instead of
			// raising an error. That lets control fall through to the next candidate overload.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(bool)))
			{
				string str = ToLua.ToString(L, 1);
				// The branch's type check has already required a boolean at slot 2, so
				// lua_toboolean returns that boolean as given.
				bool isUpper = LuaDLL.lua_toboolean(L, 2);
				string s = PriviFenSDKUtils.UrlEncode(str, isUpper);
				LuaDLL.lua_pushstring(L, s);
				result = 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(Encoding), typeof(bool)))
			{
				string str = ToLua.ToString(L, 1);
				// The type check for this branch has already vetted slot 2 as an Encoding, so a
				// plain ToObject cast is enough here.
				Encoding encoding = (Encoding)ToLua.ToObject(L, 2);
				bool isUpper = LuaDLL.lua_toboolean(L, 3);
				string s = PriviFenSDKUtils.UrlEncode(str, encoding, isUpper);
				LuaDLL.lua_pushstring(L, s);
				result = 1;
			}
			else
			{
				// Reached for any other count or type mix, such as one string alone, or three
				// arguments with a Lua string where the Encoding should be.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: PriviFenSDKUtils.UrlEncode");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ASCIIString(IntPtr L)
	{
		int result;
		try
		{
			// A static call with exactly one argument. CheckString raises a Lua error when slot 1
			// fails ToLua's string check, before ASCIIString runs.
			ToLua.CheckArgsCount(L, 1);
			string name = ToLua.CheckString(L, 1);
			string s = PriviFenSDKUtils.ASCIIString(name);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetLastReportLevelFirstTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The level goes through the same truncating int cast as every numeric argument, so
			// 3.0 and 3.7 both ask for level 3.
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			int lastReportLevelFirstTime = priviFenSDKUtils.GetLastReportLevelFirstTime(level);
			LuaDLL.lua_pushinteger(L, lastReportLevelFirstTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SaveLastReportLevelFirstTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The wrapper keeps nothing itself; the truncated level goes straight to the object's
			// SaveLastReportLevelFirstTime.
			int nLastLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SaveLastReportLevelFirstTime(nLastLevel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetLastReportFirstTime(IntPtr L)
	{
		int result;
		try
		{
			// The only slot is the object itself. An extra argument makes the count check fail
			// instead of being ignored.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int lastReportFirstTime = priviFenSDKUtils.GetLastReportFirstTime();
			LuaDLL.lua_pushinteger(L, lastReportFirstTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirstLogin(IntPtr L)
	{
		int result;
		try
		{
			// Takes no arguments besides the object and returns nothing to Lua.
			// ReportFirstCatEnter, ReportFirstCatFinish and ReportFirstMianEnter below have the
			// same shape.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.ReportFirstLogin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirstCatEnter(IntPtr L)
	{
		int result;
		try
		{
			// Like ReportFirstLogin, one slot only: the object.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.ReportFirstCatEnter();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirstCatFinish(IntPtr L)
	{
		int result;
		try
		{
			// One slot, the object, and no pushed result.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.ReportFirstCatFinish();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirstMianEnter(IntPtr L)
	{
		int result;
		try
		{
			// ReportFirstMianEnter is exposed under that spelling, so Lua has to call it by this
			// exact name.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.ReportFirstMianEnter();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirstLevelEnter(IntPtr L)
	{
		int result;
		try
		{
			// Self, level and group, both truncated ints.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			int group = (int)LuaDLL.luaL_checknumber(L, 3);
			priviFenSDKUtils.ReportFirstLevelEnter(level, group);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirstLevelFinish(IntPtr L)
	{
		int result;
		try
		{
			// Same layout as ReportFirstLevelEnter, but the value at slot 3 goes to a parameter
			// named levelId instead of group.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int level = (int)LuaDLL.luaL_checknumber(L, 2);
			int levelId = (int)LuaDLL.luaL_checknumber(L, 3);
			priviFenSDKUtils.ReportFirstLevelFinish(level, levelId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFirst(IntPtr L)
	{
		int result;
		try
		{
			// Five slots select the short form: object, scene, operation, levelID and type. Nine
			// slots add autocategory, popwindow, custombutton and responsetype. Any other count,
			// or a wrong type at any slot, ends in the throw below.
			int count = LuaDLL.lua_gettop(L);
			if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(PriviFenSDKUtils), typeof(string), typeof(int), typeof(int), typeof(int)))
			{
				PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.ToObject(L, 1);
				string scene = ToLua.ToString(L, 2);
				// lua_tonumber does no check of its own, because CheckTypes has already vetted
				// these slots. The (int) cast still truncates, so 2.5 would become 2.
				int operation = (int)LuaDLL.lua_tonumber(L, 3);
				int levelID = (int)LuaDLL.lua_tonumber(L, 4);
				int type = (int)LuaDLL.lua_tonumber(L, 5);
				priviFenSDKUtils.ReportFirst(scene, operation, levelID, type);
				result = 0;
			}
			else if (count == 9 && TypeChecker.CheckTypes(L, 1, typeof(PriviFenSDKUtils), typeof(string), typeof(int), typeof(int), typeof(int), typeof(string), typeof(string), typeof(int), typeof(int)))
			{
				PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.ToObject(L, 1);
				string scene = ToLua.ToString(L, 2);
				int operation = (int)LuaDLL.lua_tonumber(L, 3);
				int levelID = (int)LuaDLL.lua_tonumber(L, 4);
				int type = (int)LuaDLL.lua_tonumber(L, 5);
				// The extra strings for the long form come from slots 6 and 7, and the two
				// trailing ints from slots 8 and 9.
				string autocategory = ToLua.ToString(L, 6);
				string popwindow = ToLua.ToString(L, 7);
				int custombutton = (int)LuaDLL.lua_tonumber(L, 8);
				int responsetype = (int)LuaDLL.lua_tonumber(L, 9);
				priviFenSDKUtils.ReportFirst(scene, operation, levelID, type, autocategory, popwindow, custombutton, responsetype);
				result = 0;
			}
			else
			{
				// Reached for any count other than 5 or 9, or when a slot holds the wrong type;
				// for example scene given as a number at slot 2.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: PriviFenSDKUtils.ReportFirst");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReporCat(IntPtr L)
	{
		int result;
		try
		{
			// Seven slots in this order: object, productId, loggedInUserType, scene, operation,
			// result and panelResult. productId is read as an int here but as a string by
			// ReportBuyDiamond and LoadFeedback.
			ToLua.CheckArgsCount(L, 7);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int productId = (int)LuaDLL.luaL_checknumber(L, 2);
			string loggedInUserType = ToLua.CheckString(L, 3);
			int scene = (int)LuaDLL.luaL_checknumber(L, 4);
			int operation = (int)LuaDLL.luaL_checknumber(L, 5);
			// The local is named result2 because result already holds the count of values pushed
			// back to Lua.
			int result2 = (int)LuaDLL.luaL_checknumber(L, 6);
			int panelResult = (int)LuaDLL.luaL_checknumber(L, 7);
			priviFenSDKUtils.ReporCat(productId, loggedInUserType, scene, operation, result2, panelResult);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetSubscriptionState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// Both flags must be real Lua booleans: luaL_checkboolean raises an error for nil or
			// numbers, so passing 1 for true fails.
			bool state = LuaDLL.luaL_checkboolean(L, 2);
			bool isNeedReport = LuaDLL.luaL_checkboolean(L, 3);
			priviFenSDKUtils.SetSubscriptionState(state, isNeedReport);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetSubscriptionScence(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The value goes to SetSubscriptionScence, spelled as the C# member is, as one
			// truncated int.
			int scence = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetSubscriptionScence(scence);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetSubscriptionOperation(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The operation is a single truncated int, set on the object with no return value.
			int operation = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetSubscriptionOperation(operation);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReporSubscription(IntPtr L)
	{
		int result;
		try
		{
			// Two slots select ReporSubscription(msg). Five slots select ReporSubscription(scence,
			// operation, result, payScence), where the result at slot 4 is a string and the other
			// three are ints.
			int count = LuaDLL.lua_gettop(L);
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(PriviFenSDKUtils), typeof(string)))
			{
				PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.ToObject(L, 1);
				string msg = ToLua.ToString(L, 2);
				priviFenSDKUtils.ReporSubscription(msg);
				result = 0;
			}
			else if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(PriviFenSDKUtils), typeof(int), typeof(int), typeof(string), typeof(int)))
			{
				PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.ToObject(L, 1);
				int scence = (int)LuaDLL.lua_tonumber(L, 2);
				int operation = (int)LuaDLL.lua_tonumber(L, 3);
				// Named result2 for the same reason as in ReporCat: result is taken by the
				// pushed-value count.
				string result2 = ToLua.ToString(L, 4);
				int payScence = (int)LuaDLL.lua_tonumber(L, 5);
				priviFenSDKUtils.ReporSubscription(scence, operation, result2, payScence);
				result = 0;
			}
			else
			{
				// Any other count, or a wrong type such as a number where msg should be, lands
				// here.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: PriviFenSDKUtils.ReporSubscription");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportFPS(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The length at slot 2 is truncated to an int, while averageFPS at slot 3 keeps its
			// fraction.
			int length = (int)LuaDLL.luaL_checknumber(L, 2);
			// averageFPS is narrowed from Lua's double to float, which keeps about seven
			// significant digits; for example, 59.999999999 becomes 60.
			float averageFPS = (float)LuaDLL.luaL_checknumber(L, 3);
			priviFenSDKUtils.ReportFPS(length, averageFPS);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportStart(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The one argument is truncated to an int before ReportStart receives it.
			int arg = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.ReportStart(arg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetDiamondScence(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// SetDiamondScence, SetDiamondAction, SetDiamondlevelId, SetDiamondUnitId and
			// SetDiamondConsumption each take one truncated int and return nothing. The read-only
			// iPolyPixelCMPDiamond keys registered in Register have matching names.
			int scence = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetDiamondScence(scence);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetDiamondAction(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The action code is truncated like the scene, so 2.9 is passed on as 2.
			int action = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetDiamondAction(action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetDiamondlevelId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// SetDiamondlevelId keeps its lower-case l in Lua as well, since the registered name
			// is spelled the same way.
			int levelId = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetDiamondlevelId(levelId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetDiamondUnitId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The local is named levelUnitId, and it is the value SetDiamondUnitId receives.
			int levelUnitId = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetDiamondUnitId(levelUnitId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetDiamondConsumption(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The amount is an int, so a fractional amount from Lua loses its fraction before
			// SetDiamondConsumption sees it.
			int iGoldConsumption = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.SetDiamondConsumption(iGoldConsumption);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportConsumDiamond(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// One int, the change amount, truncated like the other numeric arguments.
			int iGoldChange = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.ReportConsumDiamond(iGoldChange);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportBuyDiamond(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The product id is read as a string here, unlike ReporCat, which takes productId as
			// an int.
			string strProductId = ToLua.CheckString(L, 2);
			priviFenSDKUtils.ReportBuyDiamond(strProductId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportDiamond(IntPtr L)
	{
		int result;
		try
		{
			// Eight slots: the object, then scene and action as ints, property as a string at slot
			// 4, and then unitid, levelId, changenum and num as ints.
			ToLua.CheckArgsCount(L, 8);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int scene = (int)LuaDLL.luaL_checknumber(L, 2);
			int action = (int)LuaDLL.luaL_checknumber(L, 3);
			string property = ToLua.CheckString(L, 4);
			int unitid = (int)LuaDLL.luaL_checknumber(L, 5);
			int levelId = (int)LuaDLL.luaL_checknumber(L, 6);
			int changenum = (int)LuaDLL.luaL_checknumber(L, 7);
			int num = (int)LuaDLL.luaL_checknumber(L, 8);
			priviFenSDKUtils.ReportDiamond(scene, action, property, unitid, levelId, changenum, num);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportInfocDictionaryData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string eventId = ToLua.CheckString(L, 2);
			// CheckObject requires exactly this dictionary type at slot 3 and raises an error
			// otherwise.
			Dictionary<string, object> data = (Dictionary<string, object>)ToLua.CheckObject(L, 3, typeof(Dictionary<string, object>));
			priviFenSDKUtils.ReportInfocDictionaryData(eventId, data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetTimeStamp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// inSeconds must be a Lua boolean; it is handed to GetTimeStamp unchanged.
			bool inSeconds = LuaDLL.luaL_checkboolean(L, 2);
			long timeStamp = priviFenSDKUtils.GetTimeStamp(inSeconds);
			// GetTimeStamp returns a long, so this uses ToLua's 64-bit push instead of
			// lua_pushinteger.
			LuaDLL.tolua_pushint64(L, timeStamp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int showLoadingView(IntPtr L)
	{
		int result;
		try
		{
			// Five slots: the object, then the centre as two ratios and the scale as two factors.
			// All four are narrowed from double to float.
			ToLua.CheckArgsCount(L, 5);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			float centerXRatio = (float)LuaDLL.luaL_checknumber(L, 2);
			float centerYRatio = (float)LuaDLL.luaL_checknumber(L, 3);
			float scaleX = (float)LuaDLL.luaL_checknumber(L, 4);
			float scaleY = (float)LuaDLL.luaL_checknumber(L, 5);
			priviFenSDKUtils.showLoadingView(centerXRatio, centerYRatio, scaleX, scaleY);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int dismissLoadingView(IntPtr L)
	{
		int result;
		try
		{
			// Only the object; this hides nothing on its own and just calls dismissLoadingView.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.dismissLoadingView();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getCurrentTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The string that getCurrentTime returns is pushed as this call's single return value.
			string str = priviFenSDKUtils.getCurrentTime();
			LuaDLL.lua_pushstring(L, str);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getNetworkStatus(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The network status comes back as an int and reaches Lua as an integer.
			int networkStatus = priviFenSDKUtils.getNetworkStatus();
			LuaDLL.lua_pushinteger(L, networkStatus);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getDeviceId(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The device id is pushed back to Lua as a string, the single return value.
			string deviceId = priviFenSDKUtils.getDeviceId();
			LuaDLL.lua_pushstring(L, deviceId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int InfocEvent(IntPtr L)
	{
		int result;
		try
		{
			// There is no CheckArgsCount here; the count is used only to size the trailing array.
			int count = LuaDLL.lua_gettop(L);
			// Even without a count check, CheckObject still rejects a call that lacks the object
			// at slot 1.
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string eventid = ToLua.CheckString(L, 2);
			// count - 2 skips self and eventid. InfocEvent(self, "e", 1, "a") gives a two-element
			// array. With only self and eventid the array is empty. With self alone, CheckString
			// at slot 2 raises an error first.
			object[] param = ToLua.ToParamsObject(L, 3, count - 2);
			priviFenSDKUtils.InfocEvent(eventid, param);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int InitPriviFenSDK(IntPtr L)
	{
		int result;
		try
		{
			// Unlike the static Initialize, this runs on an object, so Lua needs a colon call on
			// an instance.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.InitPriviFenSDK();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int unInitPromotionSdk(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// Takes only the object and returns nothing to Lua.
			priviFenSDKUtils.unInitPromotionSdk();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int PullCloudConfigData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The version code travels to PullCloudConfigData as a string.
			string versionCode = ToLua.CheckString(L, 2);
			priviFenSDKUtils.PullCloudConfigData(versionCode);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetUnityInit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// inited has to be a Lua boolean and is handed to SetUnityInit unchanged.
			bool inited = LuaDLL.luaL_checkboolean(L, 2);
			priviFenSDKUtils.SetUnityInit(inited);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowSmallVideo(IntPtr L)
	{
		int result;
		try
		{
			// Three slots: the object, an int operation and a boolean.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int operation = (int)LuaDLL.luaL_checknumber(L, 2);
			bool param = LuaDLL.luaL_checkboolean(L, 3);
			bool caseResult = priviFenSDKUtils.CanShowSmallVideo(operation, param);
			// The answer goes back as a boolean. The wrapper never calls ShowSmallVideo itself, so
			// checking and showing stay two separate calls from the script.
			LuaDLL.lua_pushboolean(L, caseResult);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowSmallVideo(IntPtr L)
	{
		int result;
		try
		{
			// Six slots: the object and five ints for scene, operation, designScene, videoType and
			// operationType, all truncated.
			ToLua.CheckArgsCount(L, 6);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int scene = (int)LuaDLL.luaL_checknumber(L, 2);
			int operation = (int)LuaDLL.luaL_checknumber(L, 3);
			int designScene = (int)LuaDLL.luaL_checknumber(L, 4);
			int videoType = (int)LuaDLL.luaL_checknumber(L, 5);
			int operationType = (int)LuaDLL.luaL_checknumber(L, 6);
			priviFenSDKUtils.ShowSmallVideo(scene, operation, designScene, videoType, operationType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int HideSmallVideo(IntPtr L)
	{
		int result;
		try
		{
			// Only the object; HideSmallVideo takes no parameters.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.HideSmallVideo();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowOpenScreen(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as CanShowSmallVideo: an int operation and a boolean in, a boolean out.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int operation = (int)LuaDLL.luaL_checknumber(L, 2);
			bool param = LuaDLL.luaL_checkboolean(L, 3);
			bool caseResult = priviFenSDKUtils.CanShowOpenScreen(operation, param);
			LuaDLL.lua_pushboolean(L, caseResult);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowOpenScreen(IntPtr L)
	{
		int result;
		try
		{
			// ShowOpenScreen takes nothing but the object, unlike CanShowOpenScreen, which also
			// needs an operation and a flag.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.ShowOpenScreen();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowInsertScreen(IntPtr L)
	{
		int result;
		try
		{
			// Unlike the other CanShow checks above, CanShowInsertScreen takes no operation or
			// flag.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			bool value = priviFenSDKUtils.CanShowInsertScreen();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowInsertScreen(IntPtr L)
	{
		int result;
		try
		{
			// Only the object, and nothing is pushed back.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.ShowInsertScreen();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowResultCard(IntPtr L)
	{
		int result;
		try
		{
			// The result card has three entries: CanShowResultCard returns a boolean,
			// GetResultCardData returns a string, and ClickResultCard takes a string.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			bool value = priviFenSDKUtils.CanShowResultCard();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetResultCardData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The card data is a string and is pushed back as the single return value.
			string resultCardData = priviFenSDKUtils.GetResultCardData();
			LuaDLL.lua_pushstring(L, resultCardData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ClickResultCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The string to pass here is the one argument after the object; CheckString rejects a
			// missing or non-string value.
			string data = ToLua.CheckString(L, 2);
			priviFenSDKUtils.ClickResultCard(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowSettingCardRedDot(IntPtr L)
	{
		int result;
		try
		{
			// The setting card uses the same set of calls as the result card, plus
			// CanShowSettingCardRedDot.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			bool value = priviFenSDKUtils.CanShowSettingCardRedDot();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowSettingCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// A boolean from CanShowSettingCard, with no arguments besides the object.
			bool value = priviFenSDKUtils.CanShowSettingCard();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetSettingCardData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The setting card data is returned to Lua as a string.
			string settingCardData = priviFenSDKUtils.GetSettingCardData();
			LuaDLL.lua_pushstring(L, settingCardData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ClickSettingCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The click passes one string through to ClickSettingCard.
			string data = ToLua.CheckString(L, 2);
			priviFenSDKUtils.ClickSettingCard(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowFamilyGamesRedDot(IntPtr L)
	{
		int result;
		try
		{
			// The family games calls follow the same order: red-dot check, card check, data fetch,
			// then click.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			bool value = priviFenSDKUtils.CanShowFamilyGamesRedDot();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowFamilyGamesCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// No arguments besides the object; the answer is pushed as a boolean.
			bool value = priviFenSDKUtils.CanShowFamilyGamesCard();
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetFamilyGamesData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The family games data reaches Lua as a string.
			string familyGamesData = priviFenSDKUtils.GetFamilyGamesData();
			LuaDLL.lua_pushstring(L, familyGamesData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ClickFamilyGameCard(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The string at slot 2 goes to ClickFamilyGameCard unchanged.
			string data = ToLua.CheckString(L, 2);
			priviFenSDKUtils.ClickFamilyGameCard(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsInnerPushAppInstalled(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// One string argument goes in and a boolean comes back from IsInnerPushAppInstalled.
			string data = ToLua.CheckString(L, 2);
			bool value = priviFenSDKUtils.IsInnerPushAppInstalled(data);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowRewardedVideo(IntPtr L)
	{
		int result;
		try
		{
			// Same layout as CanShowSmallVideo: an int operation, a boolean flag and a boolean
			// result.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int operation = (int)LuaDLL.luaL_checknumber(L, 2);
			bool param = LuaDLL.luaL_checkboolean(L, 3);
			bool caseResult = priviFenSDKUtils.CanShowRewardedVideo(operation, param);
			LuaDLL.lua_pushboolean(L, caseResult);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowRewardedVideo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int operationType = (int)LuaDLL.luaL_checknumber(L, 2);
			// ShowRewardedVideo returns a boolean, which Lua receives, while ShowSmallVideo and
			// ShowOpenScreen return nothing.
			bool value = priviFenSDKUtils.ShowRewardedVideo(operationType);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanShowHitTopRewardedVideo(IntPtr L)
	{
		int result;
		try
		{
			// The int at slot 2 is named iScene here, not operation, but it is read and truncated
			// the same way.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int iScene = (int)LuaDLL.luaL_checknumber(L, 2);
			bool param = LuaDLL.luaL_checkboolean(L, 3);
			bool caseResult = priviFenSDKUtils.CanShowHitTopRewardedVideo(iScene, param);
			LuaDLL.lua_pushboolean(L, caseResult);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ShowHitTopRewardedVideo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int iScene = (int)LuaDLL.luaL_checknumber(L, 2);
			// Like ShowRewardedVideo, this one pushes back the boolean that the member returns.
			bool value = priviFenSDKUtils.ShowHitTopRewardedVideo(iScene);
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportData(IntPtr L)
	{
		int result;
		try
		{
			// Both key and value must pass CheckString; three slots in all, counting the object.
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string key = ToLua.CheckString(L, 2);
			string value = ToLua.CheckString(L, 3);
			priviFenSDKUtils.ReportData(key, value);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ReportEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// The event id is an int here, while InfocEvent and ReportInfocDictionaryData take it
			// as a string.
			int eventId = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.ReportEvent(eventId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getIntValue(IntPtr L)
	{
		int result;
		try
		{
			// The getIntValue to getStringValue family shares one layout: the object, an int key,
			// prefix and ext strings, then a default of the result's type. Only the default's
			// reader and the push change: a truncated int here, 64-bit for long, boolean, a full
			// double, and a string.
			ToLua.CheckArgsCount(L, 5);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			string prefix = ToLua.CheckString(L, 3);
			string ext = ToLua.CheckString(L, 4);
			int defaultValue = (int)LuaDLL.luaL_checknumber(L, 5);
			int value = priviFenSDKUtils.getIntValue(key, prefix, ext, defaultValue);
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getLongValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			string prefix = ToLua.CheckString(L, 3);
			string ext = ToLua.CheckString(L, 4);
			// The default is read with ToLua's 64-bit check instead of luaL_checknumber, to match
			// the long parameter.
			long defaultValue = LuaDLL.tolua_checkint64(L, 5);
			long longValue = priviFenSDKUtils.getLongValue(key, prefix, ext, defaultValue);
			// The long result goes back through the 64-bit push, like GetTimeStamp.
			LuaDLL.tolua_pushint64(L, longValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getBooleanValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			string prefix = ToLua.CheckString(L, 3);
			string ext = ToLua.CheckString(L, 4);
			// The default has to be a Lua boolean; nil or a number raises an error before
			// getBooleanValue runs.
			bool defaultValue = LuaDLL.luaL_checkboolean(L, 5);
			bool booleanValue = priviFenSDKUtils.getBooleanValue(key, prefix, ext, defaultValue);
			LuaDLL.lua_pushboolean(L, booleanValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getDoubleValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			string prefix = ToLua.CheckString(L, 3);
			string ext = ToLua.CheckString(L, 4);
			// The default is passed as the full double with no truncation, although the key at
			// slot 2 is still cast to int.
			double defaultValue = LuaDLL.luaL_checknumber(L, 5);
			double doubleValue = priviFenSDKUtils.getDoubleValue(key, prefix, ext, defaultValue);
			// The double goes back with lua_pushnumber, so a fraction such as 0.25 reaches Lua
			// intact.
			LuaDLL.lua_pushnumber(L, doubleValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int getStringValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int key = (int)LuaDLL.luaL_checknumber(L, 2);
			string prefix = ToLua.CheckString(L, 3);
			string ext = ToLua.CheckString(L, 4);
			// Even the default must pass CheckString, so the call fails before getStringValue runs
			// if slot 5 fails that check.
			string defaultValue = ToLua.CheckString(L, 5);
			string stringValue = priviFenSDKUtils.getStringValue(key, prefix, ext, defaultValue);
			LuaDLL.lua_pushstring(L, stringValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int LoadFeedback(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string productId = ToLua.CheckString(L, 2);
			string loggedInUserType = ToLua.CheckString(L, 3);
			// Both values are strings here, including productId, which ReporCat reads as an int.
			priviFenSDKUtils.LoadFeedback(productId, loggedInUserType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int scheduleLocalNotification(IntPtr L)
	{
		int result;
		try
		{
			// Eight slots: the object, the int remindType, four strings (title, content, videoImg,
			// floatImg), the int delayMinutes, and beginTime as a string.
			ToLua.CheckArgsCount(L, 8);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int remindType = (int)LuaDLL.luaL_checknumber(L, 2);
			string title = ToLua.CheckString(L, 3);
			string content = ToLua.CheckString(L, 4);
			string videoImg = ToLua.CheckString(L, 5);
			string floatImg = ToLua.CheckString(L, 6);
			int delayMinutes = (int)LuaDLL.luaL_checknumber(L, 7);
			string beginTime = ToLua.CheckString(L, 8);
			priviFenSDKUtils.scheduleLocalNotification(remindType, title, content, videoImg, floatImg, delayMinutes, beginTime);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int cancelledNotification(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			// Takes only remindType, the same int that scheduleLocalNotification takes first.
			int remindType = (int)LuaDLL.luaL_checknumber(L, 2);
			priviFenSDKUtils.cancelledNotification(remindType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int showGifIcon(IntPtr L)
	{
		int result;
		try
		{
			// Seven slots: four truncated ints (isCanClick, pos_origin, pos_x, pos_y), then the
			// title and pub strings.
			ToLua.CheckArgsCount(L, 7);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			int isCanClick = (int)LuaDLL.luaL_checknumber(L, 2);
			int pos_origin = (int)LuaDLL.luaL_checknumber(L, 3);
			int pos_x = (int)LuaDLL.luaL_checknumber(L, 4);
			int pos_y = (int)LuaDLL.luaL_checknumber(L, 5);
			string title = ToLua.CheckString(L, 6);
			string pub = ToLua.CheckString(L, 7);
			priviFenSDKUtils.showGifIcon(isCanClick, pos_origin, pos_x, pos_y, title, pub);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int hideGifIcon(IntPtr L)
	{
		int result;
		try
		{
			// Only the object; hideGifIcon takes no parameters.
			ToLua.CheckArgsCount(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			priviFenSDKUtils.hideGifIcon();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onFamilyGamesPushUpdate(IntPtr L)
	{
		int result;
		try
		{
			// Each method from onFamilyGamesPushUpdate to receiveRemoteNotification takes exactly
			// one string after the object and returns nothing to Lua.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string familyGamesData = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onFamilyGamesPushUpdate(familyGamesData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onSettingsPushUpdate(IntPtr L)
	{
		int result;
		try
		{
			// The settings data string goes straight to onSettingsPushUpdate.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string settingsData = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onSettingsPushUpdate(settingsData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onVideoClosed(IntPtr L)
	{
		int result;
		try
		{
			// The one string is handed to onVideoClosed unchanged.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string data = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onVideoClosed(data);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onLoadSuccess(IntPtr L)
	{
		int result;
		try
		{
			// scenario is read with CheckString like the other callback arguments.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string scenario = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onLoadSuccess(scenario);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onLoadError(IntPtr L)
	{
		int result;
		try
		{
			// One message string; a missing one fails the two-slot count check.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string msg = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onLoadError(msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onVideoShow(IntPtr L)
	{
		int result;
		try
		{
			// Two slots, the object and a message string, with nothing pushed back.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string msg = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onVideoShow(msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int onVideoShowFail(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as onVideoShow, but passed to onVideoShowFail.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string msg = ToLua.CheckString(L, 2);
			priviFenSDKUtils.onVideoShowFail(msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int userAgreeReceiveNotification(IntPtr L)
	{
		int result;
		try
		{
			// This is the method named userAgreeReceiveNotification; it is separate from the
			// onUserAgreeReceiveNotificationEvent property, whose handlers are managed by the
			// setters at the end of the class.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string msg = ToLua.CheckString(L, 2);
			priviFenSDKUtils.userAgreeReceiveNotification(msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int receiveLocalNotification(IntPtr L)
	{
		int result;
		try
		{
			// One string goes to receiveLocalNotification, a plain method separate from
			// onReceiveLocalNotificationEvent.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string msg = ToLua.CheckString(L, 2);
			priviFenSDKUtils.receiveLocalNotification(msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int receiveRemoteNotification(IntPtr L)
	{
		int result;
		try
		{
			// One string goes to receiveRemoteNotification, separate from the
			// onReceiveRemoteNotificationEvent property.
			ToLua.CheckArgsCount(L, 2);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			string msg = ToLua.CheckString(L, 2);
			priviFenSDKUtils.receiveRemoteNotification(msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Lua gives __eq its two operands, so the count is exactly two.
			ToLua.CheckArgsCount(L, 2);
			// A nil operand becomes null here, and a userdata that is not a UnityEngine.Object
			// fails the cast and becomes a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == treats a destroyed object as equal to null, so a destroyed instance
			// compares equal to nil here.
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelLevelEnterTime(IntPtr L)
	{
		int result;
		try
		{
			// Lua receives this literal exactly, trailing underscore included. It is not read from
			// PriviFenSDKUtils at run time, so editing it here changes only what scripts see.
			LuaDLL.lua_pushstring(L, "iPolyPixelLevelEnterTime_");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelLevelUsedTime(IntPtr L)
	{
		int result;
		try
		{
			// Like the level-enter key, this literal ends in an underscore; the subscription and
			// diamond keys below do not.
			LuaDLL.lua_pushstring(L, "iPolyPixelLevelUsedTime_");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_strSubscriptionStateKey(IntPtr L)
	{
		int result;
		try
		{
			// The registered name is strSubscriptionStateKey, but the pushed text is
			// "iPolyPixelSubscriptionState", and scripts get that text.
			LuaDLL.lua_pushstring(L, "iPolyPixelSubscriptionState");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelSubscriptioniScene(IntPtr L)
	{
		int result;
		try
		{
			// The literal matches the registered name exactly, as do the operation key and all
			// five diamond keys.
			LuaDLL.lua_pushstring(L, "iPolyPixelSubscriptioniScene");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelSubscriptioniOperation(IntPtr L)
	{
		int result;
		try
		{
			// A fixed literal pushed on every read, with no lookup on the object.
			LuaDLL.lua_pushstring(L, "iPolyPixelSubscriptioniOperation");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelStart(IntPtr L)
	{
		int result;
		try
		{
			// The pushed text, "iPolyPixelPriviFenStart", differs from the registered name
			// iPolyPixelStart. Scripts get the text shown here.
			LuaDLL.lua_pushstring(L, "iPolyPixelPriviFenStart");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelCMPDiamondiScene(IntPtr L)
	{
		int result;
		try
		{
			// The five iPolyPixelCMPDiamond keys each push a literal that matches their registered
			// name.
			LuaDLL.lua_pushstring(L, "iPolyPixelCMPDiamondiScene");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelCMPDiamondiAction(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "iPolyPixelCMPDiamondiAction");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelCMPDiamondLevelId(IntPtr L)
	{
		int result;
		try
		{
			// This literal spells LevelId without the lower-case i that the other diamond keys
			// carry, matching its registered name.
			LuaDLL.lua_pushstring(L, "iPolyPixelCMPDiamondLevelId");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelCMPDiamondiUnitId(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, "iPolyPixelCMPDiamondiUnitId");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_iPolyPixelCMPDiamondiConsumption(IntPtr L)
	{
		int result;
		try
		{
			// The last of the read-only keys; like the others, editing this literal changes only
			// what Lua sees.
			LuaDLL.lua_pushstring(L, "iPolyPixelCMPDiamondiConsumption");
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Reads the static Instance at each access, so Lua gets whatever object was last
			// assigned, from C# or through set_Instance.
			ToLua.Push(L, PriviFenSDKUtils.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_isLoadingViewShow(IntPtr L)
	{
		// obj is declared before the try so the catch can tell a nil self apart from other
		// failures.
		object obj = null;
		int result;
		try
		{
			// Indexing nil gives null here, and the cast of null succeeds, so the field read
			// throws a NullReferenceException. The catch then reports "attempt to index
			// isLoadingViewShow on a nil value".
			obj = ToLua.ToObject(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)obj;
			bool isLoadingViewShow = priviFenSDKUtils.isLoadingViewShow;
			LuaDLL.lua_pushboolean(L, isLoadingViewShow);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null, the message names the nil index. Otherwise the exception's own
			// message is passed on.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isLoadingViewShow on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_onUserAgreeReceiveNotificationEvent(IntPtr L)
	{
		// A fresh EventObject is made on every read. It carries only the event's name; handlers
		// are added or removed only when the result is assigned back through the matching setter.
		ToLua.Push(L, new EventObject("PriviFenSDKUtils.onUserAgreeReceiveNotificationEvent"));
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_onReceiveLocalNotificationEvent(IntPtr L)
	{
		// Same as the user-agree getter, but naming the local notification event.
		ToLua.Push(L, new EventObject("PriviFenSDKUtils.onReceiveLocalNotificationEvent"));
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_onReceiveRemoteNotificationEvent(IntPtr L)
	{
		// Names the remote notification event; its setter is the last method in the class.
		ToLua.Push(L, new EventObject("PriviFenSDKUtils.onReceiveRemoteNotificationEvent"));
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Instance(IntPtr L)
	{
		int result;
		try
		{
			// On assignment the new value sits at slot 2. CheckUnityObject requires a
			// PriviFenSDKUtils and raises an error for any other type.
			PriviFenSDKUtils instance = (PriviFenSDKUtils)ToLua.CheckUnityObject(L, 2, typeof(PriviFenSDKUtils));
			PriviFenSDKUtils.Instance = instance;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_isLoadingViewShow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)obj;
			// Slot 2 must be a Lua boolean. A nil self at slot 1 is caught and reported with the
			// nil-index message, as in the getter.
			bool isLoadingViewShow = LuaDLL.luaL_checkboolean(L, 2);
			priviFenSDKUtils.isLoadingViewShow = isLoadingViewShow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isLoadingViewShow on a nil value" : e.Message);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_onUserAgreeReceiveNotificationEvent(IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 is the object whose event changes, so subscriptions belong to that instance.
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			EventObject eventObject;
			// Anything other than userdata at slot 2, such as a Lua function assigned directly, is
			// rejected with the message below. Scripts can only add or remove handlers, never
			// replace the event.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'PriviFenSDKUtils.onUserAgreeReceiveNotificationEvent' can only appear on the left hand side of += or -= when used outside of the type 'PriviFenSDKUtils'");
				return result;
			}
			// op and func come from the EventObject. An op other than Add or Sub changes nothing
			// and the call still returns 0.
			if (eventObject.op == EventOp.Add)
			{
				// Wraps the Lua function in a C# Action<string> through DelegateFactory. Each +=
				// makes a new wrapper, so adding the same function twice subscribes it twice.
				Action<string> _onUserAgreeReceiveNotificationEvent = (Action<string>)DelegateFactory.CreateDelegate(typeof(Action<string>), eventObject.func);
				priviFenSDKUtils.onUserAgreeReceiveNotificationEvent += _onUserAgreeReceiveNotificationEvent;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Reads the event's current delegate through ToLua's helper. C# lets only
				// PriviFenSDKUtils itself enumerate its event, so the wrapper cannot use the event
				// directly.
				Action<string> action = (Action<string>)LuaMisc.GetEventHandler(priviFenSDKUtils, typeof(PriviFenSDKUtils), "onUserAgreeReceiveNotificationEvent");
				// Each entry of the invocation list is one subscribed Action<string>, walked in
				// subscription order.
				Delegate[] invocationList = action.GetInvocationList();
				// The LuaState for this pointer is needed to schedule disposal of the removed
				// handler's function reference.
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					action = (Action<string>)invocationList[i];
					LuaDelegate luaDelegate = action.Target as LuaDelegate;
					// Matches on the Lua function held by each LuaDelegate. Handlers whose Target
					// is not a LuaDelegate, such as ones added from C#, are skipped.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						priviFenSDKUtils.onUserAgreeReceiveNotificationEvent -= action;
						// The matched handler's function is disposed through the state's delayed
						// disposal rather than at once.
						luaState.DelayDispose(luaDelegate.func);
						// Stopping at the first match means one -= removes one subscription. A
						// function added twice needs two removals.
						break;
					}
				}
				// The function that came with the -= request is disposed whether or not a match
				// was found.
				eventObject.func.Dispose();
			}
			// Both add and remove leave nothing on the stack, so 0 values are returned.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_onReceiveLocalNotificationEvent(IntPtr L)
	{
		int result;
		try
		{
			// Same steps as the user-agree setter, applied to onReceiveLocalNotificationEvent on
			// the object at slot 1.
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "The event 'PriviFenSDKUtils.onReceiveLocalNotificationEvent' can only appear on the left hand side of += or -= when used outside of the type 'PriviFenSDKUtils'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				// Each += wraps the Lua function anew, so the same function added twice runs twice
				// per local notification.
				Action<string> _onReceiveLocalNotificationEvent = (Action<string>)DelegateFactory.CreateDelegate(typeof(Action<string>), eventObject.func);
				priviFenSDKUtils.onReceiveLocalNotificationEvent += _onReceiveLocalNotificationEvent;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Looks up the current handlers of onReceiveLocalNotificationEvent by name, since
				// the event cannot be read from outside the class.
				Action<string> action = (Action<string>)LuaMisc.GetEventHandler(priviFenSDKUtils, typeof(PriviFenSDKUtils), "onReceiveLocalNotificationEvent");
				Delegate[] invocationList = action.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					action = (Action<string>)invocationList[i];
					LuaDelegate luaDelegate = action.Target as LuaDelegate;
					// Only a LuaDelegate holding the same Lua function counts as a match.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						priviFenSDKUtils.onReceiveLocalNotificationEvent -= action;
						// The matched handler's function reference goes to delayed disposal, and
						// the loop stops, so only one subscription is removed.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The incoming function reference is released in every remove case.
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
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_onReceiveRemoteNotificationEvent(IntPtr L)
	{
		int result;
		try
		{
			// The last of the three event setters, with the same layout, for
			// onReceiveRemoteNotificationEvent.
			PriviFenSDKUtils priviFenSDKUtils = (PriviFenSDKUtils)ToLua.CheckObject(L, 1, typeof(PriviFenSDKUtils));
			EventObject eventObject;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				// The message names the remote event, so a script can tell which event was
				// assigned incorrectly.
				result = LuaDLL.luaL_throw(L, "The event 'PriviFenSDKUtils.onReceiveRemoteNotificationEvent' can only appear on the left hand side of += or -= when used outside of the type 'PriviFenSDKUtils'");
				return result;
			}
			if (eventObject.op == EventOp.Add)
			{
				// Each += creates a separate Action<string> wrapper around the Lua function.
				Action<string> _onReceiveRemoteNotificationEvent = (Action<string>)DelegateFactory.CreateDelegate(typeof(Action<string>), eventObject.func);
				priviFenSDKUtils.onReceiveRemoteNotificationEvent += _onReceiveRemoteNotificationEvent;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Reads the remote event's handlers by name through ToLua's helper, as in the
				// other two setters.
				Action<string> action = (Action<string>)LuaMisc.GetEventHandler(priviFenSDKUtils, typeof(PriviFenSDKUtils), "onReceiveRemoteNotificationEvent");
				Delegate[] invocationList = action.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					action = (Action<string>)invocationList[i];
					LuaDelegate luaDelegate = action.Target as LuaDelegate;
					// The match is on the Lua function reference, not on the C# wrapper, because
					// each += made a new wrapper.
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						priviFenSDKUtils.onReceiveRemoteNotificationEvent -= action;
						// Schedules disposal of the matched function, and the break removes at
						// most one subscription per -=.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The incoming function reference is disposed whether or not it matched.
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
