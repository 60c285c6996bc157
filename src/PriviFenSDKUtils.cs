/*
 * Forwards game events, ad and card requests, cloud-config lookups and notification calls to
 * PriviFenNative through one instance that survives scene loads. Report methods turn alternating
 * names and values into a dictionary, so each call site lists its fields inline. Context for later
 * reports (subscription scene and operation, diamond scene, action, unit, level and consumption)
 * is staged in values by the Set methods and read back with a default of 0, so a Set call must
 * come before the report that uses it. Once-only reports check a flag in PriviFenSDKDate's data,
 * set it and save before sending, and the native side's string messages land in the handlers at
 * the end, which log them or raise events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Bridge to the native PriviFen SDK: analytics reports, ads, cross-promotion cards, cloud config
/// and notifications. The "first" reports are sent once, with their flags kept in PriviFenSDKDate.
/// </summary>
public class PriviFenSDKUtils : MonoBehaviour
{
    public const string iPolyPixelLevelEnterTime = "iPolyPixelLevelEnterTime_";
    public const string iPolyPixelLevelUsedTime = "iPolyPixelLevelUsedTime_";
    public const string strSubscriptionStateKey = "iPolyPixelSubscriptionState";
    public const string iPolyPixelSubscriptioniScene = "iPolyPixelSubscriptioniScene";
    public const string iPolyPixelSubscriptioniOperation = "iPolyPixelSubscriptioniOperation";
    public const string iPolyPixelStart = "iPolyPixelPriviFenStart";
    public const string iPolyPixelCMPDiamondiScene = "iPolyPixelCMPDiamondiScene";
    public const string iPolyPixelCMPDiamondiAction = "iPolyPixelCMPDiamondiAction";
    public const string iPolyPixelCMPDiamondLevelId = "iPolyPixelCMPDiamondLevelId";
    public const string iPolyPixelCMPDiamondiUnitId = "iPolyPixelCMPDiamondiUnitId";
    public const string iPolyPixelCMPDiamondiConsumption = "iPolyPixelCMPDiamondiConsumption";

    /// <summary>
    /// Set by Awake, so the most recently awakened instance wins.
    /// </summary>
    public static PriviFenSDKUtils Instance { get; set; }

    public bool isLoadingViewShow;
    public event Action<string> onUserAgreeReceiveNotificationEvent;
    public event Action<string> onReceiveLocalNotificationEvent;
    public event Action<string> onReceiveRemoteNotificationEvent;

    // Staged values (level times, subscription and diamond context), under the keys above.
    private Dictionary<string, int> values = new Dictionary<string, int>();

    void Awake()
    {
        Instance = this;
        // Kept across scene loads so the instance and its staged values last for the whole run.
        DontDestroyOnLoad(gameObject);
    }

    public static void Initialize()
    {
        if (null == Instance)
        {
            // AddComponent runs Awake at once, which sets Instance before InitPriviFenSDK is
            // called on it.
            new GameObject("PriviFenSDKUtils").AddComponent<PriviFenSDKUtils>();
        }
        // Calling Initialize again sends init to the native side again.
        Instance.InitPriviFenSDK();
    }

    int GetValue(string key, int defaultValue)
    {
        int value;
        // Returns defaultValue when the key was never staged.
        return values.TryGetValue(key, out value) ? value : defaultValue;
    }

    void Report(string eventId, params object[] pairs)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        // Arguments are read as key, value pairs; a trailing key with no value is dropped and a
        // repeated key keeps its last value. Report("fps", "length", 10, "averageFPS", 59.9f)
        // sends {length: 10, averageFPS: 59.9}. A null key throws when ToString is called on it.
        for (int i = 0; i + 1 < pairs.Length; i += 2)
        {
            data[pairs[i].ToString()] = pairs[i + 1];
        }
        PriviFenNative.Report(eventId, data);
    }

    #region level time
    public void SetLevelEnterTime(int time)
    {
        // values lives only in memory; nothing in this class saves it, so staged values start
        // empty on each run.
        values[iPolyPixelLevelEnterTime] = time;
    }
    public void SetLevelUsedTime(int level, int usedtime)
    {
        // The level number is appended to the key, so level 7 uses iPolyPixelLevelUsedTime_7.
        values[iPolyPixelLevelUsedTime + level] = usedtime;
    }
    public int getLevelUsedTime(int level, int defaultValue)
    {
        return GetValue(iPolyPixelLevelUsedTime + level, defaultValue);
    }
    #endregion

    #region strings
    public static string UrlEncode(string str, bool isUpper)
    {
        return UrlEncode(str, Encoding.UTF8, isUpper);
    }

    public static string UrlEncode(string str, Encoding encoding, bool isUpper)
    {
        // HttpUtility.UrlEncode writes spaces as + and hex digits in lower case; with isUpper the
        // two characters after each % are raised, so "a b/é" becomes a+b%2F%C3%A9 instead of
        // a+b%2f%c3%a9. The bound i + 2 < Length still reaches a % three from the end.
        StringBuilder sb = new StringBuilder(System.Web.HttpUtility.UrlEncode(str, encoding));
        for (int i = 0; isUpper && i + 2 < sb.Length; i++)
        {
            if (sb[i] == '%')
            {
                sb[i + 1] = char.ToUpperInvariant(sb[i + 1]);
                sb[i + 2] = char.ToUpperInvariant(sb[i + 2]);
            }
        }
        return sb.ToString();
    }

    // Non-ASCII characters become \uXXXX escapes.
    public static string ASCIIString(string name)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in name)
        {
            if (c < 128)
                sb.Append(c);
            else
                sb.Append("\\u").Append(((int)c).ToString("x4"));
        }
        return sb.ToString();
    }
    #endregion

    #region first-time reports
    public int GetLastReportLevelFirstTime(int level)
    {
        return PriviFenSDKDate.Instance.GetLastLevelReportFirstTime(level);
    }
    public void SaveLastReportLevelFirstTime(int nLastLevel)
    {
        // Stores the current Unix time in seconds for that level.
        PriviFenSDKDate.Instance.SaveLastLevelReportFirstTime(nLastLevel, (int)GetTimeStamp(true));
    }
    public int GetLastReportFirstTime()
    {
        return PriviFenSDKDate.Instance.priviFenSDKDate.iPolyPixelLastReportFirstTime;
    }

    public void ReportFirstLogin()
    {
        PriviFenSDKFile file = PriviFenSDKDate.Instance.priviFenSDKDate;
        // Each flag is set before ReportFirstOnce saves the file, so the saved copy already holds
        // it and later calls skip the report.
        if (!file.iPolyPixelFirstLogin)
        {
            file.iPolyPixelFirstLogin = true;
            ReportFirstOnce("first_login");
        }
    }
    public void ReportFirstCatEnter()
    {
        PriviFenSDKFile file = PriviFenSDKDate.Instance.priviFenSDKDate;
        if (!file.iPolyPixelFirstCatEnter)
        {
            file.iPolyPixelFirstCatEnter = true;
            ReportFirstOnce("first_cat_enter");
        }
    }
    public void ReportFirstCatFinish()
    {
        PriviFenSDKFile file = PriviFenSDKDate.Instance.priviFenSDKDate;
        if (!file.iPolyPixelFirstCatFinish)
        {
            file.iPolyPixelFirstCatFinish = true;
            ReportFirstOnce("first_cat_finish");
        }
    }
    public void ReportFirstMianEnter()
    {
        PriviFenSDKFile file = PriviFenSDKDate.Instance.priviFenSDKDate;
        if (!file.iPolyPixelMianEnter)
        {
            file.iPolyPixelMianEnter = true;
            ReportFirstOnce("first_main_enter");
        }
    }
    void ReportFirstOnce(string eventId)
    {
        // Saving comes before sending, so the saved flag does not depend on the report going out.
        PriviFenSDKDate.Instance.SaveLocal();
        Report(eventId, "time", GetTimeStamp(true));
    }

    public void ReportFirstLevelEnter(int level, int group)
    {
        // Checked per level through PriviFenSDKDate, so each level's first enter is sent only once
        // per saved state.
        if (PriviFenSDKDate.Instance.IsPolyPixelLevelEnter(level))
            return;
        PriviFenSDKDate.Instance.SavePolyPixelLevelEnter(level);
        Report("first_level_enter", "level", level, "group", group);
    }
    public void ReportFirstLevelFinish(int level, int levelId)
    {
        if (PriviFenSDKDate.Instance.IsPolyPixelLevelFinish(level))
            return;
        PriviFenSDKDate.Instance.SavePolyPixelLevelFinish(level);
        // The same per-level guard, kept separately for finishes, so entering and finishing a
        // level are each sent once.
        Report("first_level_finish", "level", level, "levelId", levelId);
    }

    public void ReportFirst(string scene, int operation, int levelID, int type)
    {
        // Fills the extra fields with empty strings and zeros.
        ReportFirst(scene, operation, levelID, type, "", "", 0, 0);
    }
    public void ReportFirst(string scene, int operation, int levelID, int type, string autocategory, string popwindow, int custombutton, int responsetype)
    {
        // The time of this report is stored and saved before sending; GetLastReportFirstTime reads
        // it back.
        PriviFenSDKDate.Instance.priviFenSDKDate.iPolyPixelLastReportFirstTime = (int)GetTimeStamp(true);
        PriviFenSDKDate.Instance.SaveLocal();
        Report("first", "scene", scene, "operation", operation, "levelID", levelID, "type", type, "autocategory", autocategory,
            "popwindow", popwindow, "custombutton", custombutton, "responsetype", responsetype);
    }

    public void ReportLevel(string version, int levelId, int groupId, int action, int seconds, bool isFinished)
    {
        // Sent on every call, with no once-only guard.
        Report("level", "version", version, "levelId", levelId, "groupId", groupId, "action", action, "seconds", seconds, "isFinished", isFinished);
    }
    #endregion

    #region cat and subscription
    public void ReporCat(int productId, string loggedInUserType, int scene, int operation, int result, int panelResult)
    {
        Report("cat", "productId", productId, "loggedInUserType", loggedInUserType, "scene", scene, "operation", operation, "result", result, "panelResult", panelResult);
    }
    public void SetSubscriptionState(bool state, bool isNeedReport)
    {
        // Stored as 1 or 0; the report is sent only when isNeedReport is true.
        values[strSubscriptionStateKey] = state ? 1 : 0;
        if (isNeedReport)
            Report("subscription_state", "state", state);
    }
    public void SetSubscriptionScence(int scence)
    {
        // Overwrites any earlier staged scene; ReporSubscription(msg) reads the last one set.
        values[iPolyPixelSubscriptioniScene] = scence;
    }
    public void SetSubscriptionOperation(int operation)
    {
        values[iPolyPixelSubscriptioniOperation] = operation;
    }
    // Uses the staged scene and operation.
    public void ReporSubscription(string msg)
    {
        // Scene and operation fall back to 0 when no Set call staged them, and payScene is always
        // 0 here.
        ReporSubscription(GetValue(iPolyPixelSubscriptioniScene, 0), GetValue(iPolyPixelSubscriptioniOperation, 0), msg, 0);
    }
    public void ReporSubscription(int scence, int operation, string result, int payScence)
    {
        Report("subscription", "scene", scence, "operation", operation, "result", result, "payScene", payScence);
    }
    #endregion

    #region fps, start, diamonds, raw reports
    public void ReportFPS(int length, float averageFPS)
    {
        Report("fps", "length", length, "averageFPS", averageFPS);
    }
    public void ReportStart(int arg)
    {
        // The argument is also staged under iPolyPixelStart.
        values[iPolyPixelStart] = arg;
        Report("start", "arg", arg);
    }

    public void SetDiamondScence(int scence)
    {
        // Each diamond setter overwrites only its own key; a value staged for one report stays for
        // the next until set again.
        values[iPolyPixelCMPDiamondiScene] = scence;
    }
    public void SetDiamondAction(int action)
    {
        values[iPolyPixelCMPDiamondiAction] = action;
    }
    public void SetDiamondlevelId(int levelId)
    {
        values[iPolyPixelCMPDiamondLevelId] = levelId;
    }
    public void SetDiamondUnitId(int levelUnitId)
    {
        values[iPolyPixelCMPDiamondiUnitId] = levelUnitId;
    }
    public void SetDiamondConsumption(int iGoldConsumption)
    {
        values[iPolyPixelCMPDiamondiConsumption] = iGoldConsumption;
    }
    // Both use the staged diamond context.
    public void ReportConsumDiamond(int iGoldChange)
    {
        // The change is sent negated: a spend passed as 30 is reported as changenum −30, with an
        // empty property.
        ReportStagedDiamond("", -iGoldChange);
    }
    public void ReportBuyDiamond(string strProductId)
    {
        // A purchase sends the product ID as property and a change of 0.
        ReportStagedDiamond(strProductId, 0);
    }
    void ReportStagedDiamond(string property, int change)
    {
        // Reads every staged diamond field, with 0 for any not set, so the Set calls must come
        // first.
        ReportDiamond(GetValue(iPolyPixelCMPDiamondiScene, 0), GetValue(iPolyPixelCMPDiamondiAction, 0), property, GetValue(iPolyPixelCMPDiamondiUnitId, 0),
            GetValue(iPolyPixelCMPDiamondLevelId, 0), change, GetValue(iPolyPixelCMPDiamondiConsumption, 0));
    }
    public void ReportDiamond(int scene, int action, string property, int unitid, int levelId, int changenum, int num)
    {
        Report("diamond", "scene", scene, "action", action, "property", property, "unitid", unitid, "levelId", levelId, "changenum", changenum, "num", num);
    }

    public void ReportInfocDictionaryData(string eventId, Dictionary<string, object> data)
    {
        // The dictionary is passed on as is, without going through Report's pairing.
        PriviFenNative.Report(eventId, data);
    }
    public void InfocEvent(string eventid, params object[] param)
    {
        // All arguments become one comma-joined param: InfocEvent("x", 1, "a") sends param "1,a",
        // and null elements join as empty text.
        Report(eventid, "param", string.Join(",", param));
    }
    public void ReportData(string key, string value)
    {
        // key and value become the single pair of a "data" event.
        Report("data", key, value);
    }
    public void ReportEvent(int eventId)
    {
        // The number itself, as text, is the event ID, sent with no data.
        Report(eventId.ToString());
    }
    #endregion

    #region device and time
    // Seconds (true) or milliseconds since 1970 UTC.
    public long GetTimeStamp(bool inSeconds)
    {
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // The casts truncate toward zero, dropping any partial second or millisecond.
        return inSeconds ? (long)ts.TotalSeconds : (long)ts.TotalMilliseconds;
    }
    public string getCurrentTime()
    {
        // Local time on a 24-hour clock, with zero-padded fields.
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }
    public int getNetworkStatus()
    {
        return PriviFenNative.GetNetworkStatus();
    }
    public string getDeviceId()
    {
        return PriviFenNative.GetDeviceId();
    }
    #endregion

    #region native loading view, lifecycle, cloud config
    public void showLoadingView(float centerXRatio, float centerYRatio, float scaleX, float scaleY)
    {
        // Position and size go to the native side as given, with no checks here.
        PriviFenNative.Call("showLoadingView", centerXRatio, centerYRatio, scaleX, scaleY);
        // The flag records only the calls made here, not whether the native view is still up.
        isLoadingViewShow = true;
    }
    public void dismissLoadingView()
    {
        PriviFenNative.Call("dismissLoadingView");
        isLoadingViewShow = false;
    }

    public void InitPriviFenSDK()
    {
        // The GameObject's name is passed to the native side on init.
        PriviFenNative.Call("init", gameObject.name);
    }
    public void unInitPromotionSdk()
    {
        PriviFenNative.Call("unInitPromotionSdk");
    }
    public void PullCloudConfigData(string versionCode)
    {
        PriviFenNative.Call("pullCloudConfigData", versionCode);
    }
    public void SetUnityInit(bool inited)
    {
        PriviFenNative.Call("setUnityInit", inited);
    }

    // A cloud-config value, or the default when the config has none.
    string GetConfig(int key, string prefix, string ext)
    {
        // The lookup key joins prefix, number and ext: "cfg_", 5 and "_v" give "cfg_5_v".
        return PriviFenNative.GetData(prefix + key + ext);
    }
    public int getIntValue(int key, string prefix, string ext, int defaultValue)
    {
        string s = GetConfig(key, prefix, ext);
        // Only null gives the default; a non-numeric string makes int.Parse throw a
        // FormatException, and the same holds for the long, bool and double versions.
        return s == null ? defaultValue : int.Parse(s);
    }
    public long getLongValue(int key, string prefix, string ext, long defaultValue)
    {
        string s = GetConfig(key, prefix, ext);
        return s == null ? defaultValue : long.Parse(s);
    }
    public bool getBooleanValue(int key, string prefix, string ext, bool defaultValue)
    {
        string s = GetConfig(key, prefix, ext);
        // bool.Parse accepts True or False in any letter case, with surrounding white space
        // ignored.
        return s == null ? defaultValue : bool.Parse(s);
    }
    public double getDoubleValue(int key, string prefix, string ext, double defaultValue)
    {
        string s = GetConfig(key, prefix, ext);
        // Invariant culture makes "1.5" parse the same under any device locale.
        return s == null ? defaultValue : double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
    }
    public string getStringValue(int key, string prefix, string ext, string defaultValue)
    {
        // An empty string is returned as it is; only null falls back to the default.
        return GetConfig(key, prefix, ext) ?? defaultValue;
    }
    #endregion

    #region ads
    public bool CanShowSmallVideo(int operation, bool param)
    {
        // Readiness is asked of the native side by placement name.
        return PriviFenNative.IsReady("smallVideo");
    }
    public void ShowSmallVideo(int scene, int operation, int designScene, int videoType, int operationType)
    {
        PriviFenNative.Show("smallVideo");
    }
    public void HideSmallVideo()
    {
        PriviFenNative.Call("hideSmallVideo");
    }
    public bool CanShowOpenScreen(int operation, bool param)
    {
        return PriviFenNative.IsReady("openScreen");
    }
    public void ShowOpenScreen()
    {
        PriviFenNative.Show("openScreen");
    }
    public bool CanShowInsertScreen()
    {
        return PriviFenNative.IsReady("insertScreen");
    }
    public void ShowInsertScreen()
    {
        PriviFenNative.Show("insertScreen");
    }
    public bool CanShowRewardedVideo(int operation, bool param)
    {
        return PriviFenNative.IsReady("rewardedVideo");
    }
    public bool ShowRewardedVideo(int operationType)
    {
        // Returns whatever the native Show reports.
        return PriviFenNative.Show("rewardedVideo");
    }
    public bool CanShowHitTopRewardedVideo(int iScene, bool param)
    {
        return PriviFenNative.IsReady("hitTopRewardedVideo");
    }
    public bool ShowHitTopRewardedVideo(int iScene)
    {
        return PriviFenNative.Show("hitTopRewardedVideo");
    }
    #endregion

    #region cross-promotion cards
    public bool CanShowResultCard()
    {
        return PriviFenNative.IsReady("resultCard");
    }
    public string GetResultCardData()
    {
        // A null from the native side becomes an empty string, so callers always get text.
        return PriviFenNative.GetData("resultCard") ?? "";
    }
    public void ClickResultCard(string data)
    {
        PriviFenNative.Call("clickResultCard", data);
    }
    public bool CanShowSettingCardRedDot()
    {
        return PriviFenNative.IsReady("settingCardRedDot");
    }
    public bool CanShowSettingCard()
    {
        return PriviFenNative.IsReady("settingCard");
    }
    public string GetSettingCardData()
    {
        return PriviFenNative.GetData("settingCard") ?? "";
    }
    public void ClickSettingCard(string data)
    {
        PriviFenNative.Call("clickSettingCard", data);
    }
    public bool CanShowFamilyGamesRedDot()
    {
        return PriviFenNative.IsReady("familyGamesRedDot");
    }
    public bool CanShowFamilyGamesCard()
    {
        return PriviFenNative.IsReady("familyGamesCard");
    }
    public string GetFamilyGamesData()
    {
        return PriviFenNative.GetData("familyGames") ?? "";
    }
    public void ClickFamilyGameCard(string data)
    {
        PriviFenNative.Call("clickFamilyGameCard", data);
    }
    public bool IsInnerPushAppInstalled(string data)
    {
        // Asks readiness for "installed:" followed by data.
        return PriviFenNative.IsReady("installed:" + data);
    }
    public void showGifIcon(int isCanClick, int pos_origin, int pos_x, int pos_y, string title, string pub)
    {
        // Arguments go to the native call in this order, unchanged.
        PriviFenNative.Call("showGifIcon", isCanClick, pos_origin, pos_x, pos_y, title, pub);
    }
    public void hideGifIcon()
    {
        PriviFenNative.Call("hideGifIcon");
    }
    #endregion

    #region feedback and notifications
    public void LoadFeedback(string productId, string loggedInUserType)
    {
        PriviFenNative.Call("loadFeedback", productId, loggedInUserType);
    }
    public void scheduleLocalNotification(int remindType, string title, string content, string videoImg, string floatImg, int delayMinutes, string beginTime)
    {
        // All arguments are forwarded as given; delayMinutes and beginTime are not checked here.
        PriviFenNative.Call("scheduleLocalNotification", remindType, title, content, videoImg, floatImg, delayMinutes, beginTime);
    }
    public void cancelledNotification(int remindType)
    {
        // Cancels by remindType, the same number given when scheduling.
        PriviFenNative.Call("cancelledNotification", remindType);
    }
    #endregion

    #region callbacks from the native side
    public void onFamilyGamesPushUpdate(string familyGamesData)
    {
        // These handlers only log what they receive.
        Debug.Log("onFamilyGamesPushUpdate:" + familyGamesData);
    }
    public void onSettingsPushUpdate(string settingsData)
    {
        Debug.Log("onSettingsPushUpdate:" + settingsData);
    }
    public void onVideoClosed(string data)
    {
        Debug.Log("onVideoClosed:" + data);
    }
    public void onLoadSuccess(string scenario)
    {
        Debug.Log("onLoadSuccess:" + scenario);
    }
    public void onLoadError(string msg)
    {
        Debug.Log("onLoadError:" + msg);
    }
    public void onVideoShow(string msg)
    {
        Debug.Log("onVideoShow:" + msg);
    }
    public void onVideoShowFail(string msg)
    {
        Debug.Log("onVideoShowFail:" + msg);
    }
    public void userAgreeReceiveNotification(string msg)
    {
        // With no subscribers the message is dropped.
        if (onUserAgreeReceiveNotificationEvent != null) onUserAgreeReceiveNotificationEvent(msg);
    }
    public void receiveLocalNotification(string msg)
    {
        if (onReceiveLocalNotificationEvent != null) onReceiveLocalNotificationEvent(msg);
    }
    public void receiveRemoteNotification(string msg)
    {
        if (onReceiveRemoteNotificationEvent != null) onReceiveRemoteNotificationEvent(msg);
    }
    #endregion
}
