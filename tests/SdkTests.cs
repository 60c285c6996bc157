/*
 * Exercises the SDK and store glue: events fanned out by SDKIntergrationManager to AppsFlyer and
 * Facebook, Facebook login, first-level and user-screening reports, the in-app purchase flow
 * through the shop, the platform loading dialog and screen recording driven from Lua. The SDK
 * classes expose lists of what they were asked to send (trackedEvents, loggedEvents, reports,
 * calls), which the tests clear and then inspect. Shop resets the static state of the store and
 * ClientApp so each purchase test builds a fresh ClientApp, and LastRecord reads the last message
 * AccountBook queued. Lua snippets run through the Lua helper, which wraps a body in a global
 * function and calls it with arguments.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using RenteVik;
using SimpleJson;
using Facebook.Unity;
using LuaFramework;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class SdkTests : System.IDisposable
{
    LangUtil madeLang;

    // A LangUtil made here goes again, so that a later test can make its own.
    public void Dispose()
    {
        // madeLang is set only when Shop had to create the LangUtil, so an instance made elsewhere
        // is left alone.
        if (madeLang == null) return;
        LangUtil.m_langUtil = null;
        Object.DestroyImmediate(madeLang.gameObject);
    }

    [Fact]
    public void PurchaseEventFansOutToAppsFlyerWithItsRevenueWhateverTheCulture()
    {
        SDKIntergrationManager manager = new SDKIntergrationManager();
        manager.RigisterSDK(new AppsFlyerIntergration());
        manager.RigisterSDK(new FacebookIntergration());
        AppsFlyer.trackedEvents.Clear();
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // German culture writes decimals with a comma; the expected "4.990" shows the revenue is
        // formatted independently of the current culture. The finally restores the culture even if
        // tracking throws.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            manager.TrackPurchaseEvent("T1", "diamond_60", 4.99m, "USD", "diamond");
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
        Assert.Equal("af_purchase", AppsFlyer.trackedEvents[0].Key);
        // Every registered SDK receives the purchase: AppsFlyer gets af_purchase with these
        // parameters, and Facebook's last logged event carries the content ID.
        Assert.Equal(new Dictionary<string, string> { { "af_content_id", "diamond_60" }, { "af_currency", "USD" }, { "af_revenue", "4.990" }, { "af_content_type", "diamond" } },
            AppsFlyer.trackedEvents[0].Value);
        Assert.Contains("fb_content_id=diamond_60", FB.loggedEvents[FB.loggedEvents.Count - 1]);
    }

    static void FacebookLogin(SDKIntergrationManager manager, List<string> results)
    {
        // Each call passes new handlers that append to the shared list, so the list order shows
        // which attempt failed and which succeeded.
        manager.SDKLogin(delegate (string id) { results.Add("token " + id); }, delegate { results.Add("fail"); });
    }

    // Each attempt's handlers answer it alone: a declined login and a profile request without network fail.
    [Fact]
    public void FacebookLoginFailsUnsignedOrOfflineAndHandsOverTheUserIdOnceSignedIn()
    {
        // Android is set for the login path; the finally restores the platform, the network flag
        // and the signed-out state so later tests see none of them.
        Application.platform = RuntimePlatform.Android;
        List<string> results = new List<string>();
        SDKIntergrationManager manager = new SDKIntergrationManager();
        manager.RigisterSDK(new FacebookIntergration());
        try
        {
            FacebookLogin(manager, results);
            // The first attempt ran unsigned and failed; from here the account is signed in but
            // offline, so the profile request fails, and only the third attempt hands over the
            // user ID.
            FB.SignIn("1234", "Ann Lee Smith");
            FB.offline = true;
            FacebookLogin(manager, results);
            FB.offline = false;
            FacebookLogin(manager, results);
            Assert.Equal(new[] { "fail", "fail", "token 1234" }, results);
            // The stored platform name is derived from the signed-in display name rather than
            // copied whole.
            Assert.Equal("AnnLee", FacebookIntergration.PlaformName);
        }
        finally
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
            FB.offline = false;
            FB.SignIn(null, null);
        }
    }

    [Fact]
    public void SdksSignalTheirInitializationAndLogoutGoesOnWithNoListener()
    {
        AppsFlyerIntergration appsFlyer = new AppsFlyerIntergration();
        bool initialized = false;
        // The handler is attached before registering, because registration raises
        // onFinishInitialization at once, as the assert right after shows.
        appsFlyer.onFinishInitialization += delegate { initialized = true; };
        SDKIntergrationManager manager = new SDKIntergrationManager();
        manager.RigisterSDK(appsFlyer);
        Assert.True(initialized);
        manager.RigisterSDK(new FacebookIntergration());
        // Logout with no listener attached must simply not throw; the test has no assert after it.
        manager.SDKLogout();
    }

    [Fact]
    public void FirstLevelReportIsSentOncePerLevel()
    {
        PriviFenSDKUtils sdk = new GameObject("sdk").AddComponent<PriviFenSDKUtils>();
        PriviFenNative.reports.Clear();
        // Level 31 is reported twice through Lua, once on the object and once through the static
        // Instance, so both routes meet the same once-per-level check.
        Lua("local sdk = ... sdk:ReportFirstLevelEnter(31, 2) PriviFenSDKUtils.Instance:ReportFirstLevelEnter(31, 2)", sdk);
        TestSetup.Forget<PriviFenSDKDate>();
        // Level 31 is still not reported again after that call, so exactly two reports exist: the
        // first 31 and then 32.
        sdk.ReportFirstLevelEnter(31, 2);
        sdk.ReportFirstLevelEnter(32, 2);
        Assert.Equal(2, PriviFenNative.reports.Count);
        Assert.Equal(32, PriviFenNative.reports[1].Value["level"]);
        Object.DestroyImmediate(sdk.gameObject);
    }

    [Fact]
    public void UserScreeningSendsEachDaysMilestonesOnce()
    {
        // Removing the saved screening file and any live helpers makes Instance create a helper
        // with no milestones sent yet.
        System.IO.File.Delete(Application.persistentDataPath + "/zalviria/UserScreenData.dat");
        foreach (UserScreeningHelper old in Object.FindObjectsOfType<UserScreeningHelper>()) Object.DestroyImmediate(old.gameObject);
        // As the game reaches it: made on first use and used in the same frame.
        UserScreeningHelper helper = UserScreeningHelper.Instance;
        // A fresh SDKIntergrationManager with only Facebook registered means FB.loggedEvents holds
        // exactly the screening events.
        TestSetup.Forget<SDKIntergrationManager>();
        SDKIntergrationManager.Instance.RigisterSDK(new FacebookIntergration());
        FB.loggedEvents.Clear();
        helper.CheckFoodCat();
        helper.CheckConsumDiamond(3);
        helper.CheckFoodCat();
        helper.CheckFoodCat();
        helper.DailyRset();
        for (int i = 0; i < 12; i++) helper.CheckFinishBook();
        helper.CheckSubscription();
        // Though CheckFoodCat runs three times and CheckFinishBook twelve, each milestone appears
        // once, in this order.
        Assert.Equal(new[] { "time4", "time2", "time8", "time10" }, FB.loggedEvents);
        Object.DestroyImmediate(helper.gameObject);
    }

    static object[] Lua(string body, params object[] args)
    {
        // Lua is started if needed, the body is compiled as the global SdkTest_f taking varargs so
        // snippets read their arguments with '...', and its return values come back as an array.
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").State.DoString("function SdkTest_f(...) " + body + " end");
        return Util.CallMethod("_G", "SdkTest_f", args);
    }

    // The launch scene's objects the shop reaches, Lua started (its Main opens the store), and a new
    // ClientApp whose ShopComponent is the only one listening to the store.
    ClientApp Shop()
    {
        // Each object is made only if missing, because these are shared instances that other tests
        // may already have created.
        if (LangUtil.GetInstance() == null) madeLang = new GameObject("LangUtil").AddComponent<LangUtil>();
        if (PlayerData.GetInstance() == null) new GameObject("PlayerData").AddComponent<PlayerData>();
        if (PriviFenSDKUtils.Instance == null) Program.StartSDKs();
        else if (PlatformLoadingDialog.GetInstance() == null) AppFacade.Instance.AppGameManager.AddComponent<PlatformLoadingDialog>();
        // One frame passes so the newly added components run Start before Lua starts.
        TestSetup.Frames(1);
        Lua("return 0");
        // Reflection nulls the store's static purchase callbacks and ClientApp's instance and sets
        // hasCreated to false, so the ClientApp.Instance below is built fresh and its
        // ShopComponent becomes the only listener.
        foreach (string f in new string[] { "onProcessPurchaseSuccess", "onProcessPurchaseFail", "instance", "hasCreated" })
        {
            System.Type t = f.StartsWith("on") ? typeof(IAPButtonStoreManager) : typeof(ClientApp);
            t.GetField(f, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, f == "hasCreated" ? (object)false : null);
        }
        return ClientApp.Instance;
    }

    static JsonObject LastRecord(int msgId)
    {
        // AccountBook keeps its queued messages in a private CachedMsg list; the newest entry is
        // checked for the expected message ID and its JSON data is returned.
        IList msgs = (IList)typeof(AccountBook).GetField("CachedMsg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AGF.Singleton<AccountBook>.Instance);
        object last = msgs[msgs.Count - 1];
        Assert.Equal(msgId, last.GetType().GetField("msgId").GetValue(last));
        return (JsonObject)last.GetType().GetField("data").GetValue(last);
    }

    [Fact]
    public void PurchaseEndsUnpaidInTheFailPath()
    {
        Shop();
        List<string> logs = new List<string>();
        System.Action<string, string> log = delegate (string kind, string text) { logs.Add(text); };
        // Logged text is collected only around the purchase so the failure message box can be
        // found among it.
        Debug.logged += log;
        PriviFenNative.reports.Clear();
        int diamonds = PlayerData.GetInstance().GetDiamondCount();
        // InitiatePurchase reports that the purchase started even though it ends in the fail path:
        // the diamond count stays the same, the failure box and a PaymentDeclined report appear,
        // and the store accepts a new request.
        Assert.True(IAPButtonStoreManager.Instance.InitiatePurchase("diamond_60"));
        Debug.logged -= log;
        Assert.Equal(diamonds, PlayerData.GetInstance().GetDiamondCount());
        Assert.Contains("MessageBoxYes on UITopCanvas: " + LangUtil.GetInstance().Localize("购买失败"), logs);
        Assert.Equal("PaymentDeclined", PriviFenNative.reports[0].Value["property"]);
        Assert.True(IAPButtonStoreManager.Instance.CanRequestNewPurchase());
    }

    [Fact]
    public void PaidPurchasesGrantTheirRewardsWithDiamondsDoubledOnlyOnTheFirstCharge()
    {
        Shop();
        PlayerData pd = PlayerData.GetInstance();
        // Resetting the first-charge flag makes only the first diamond_60 count double: 120 + 60 =
        // 180 diamonds over the two purchases.
        pd.SetUsedFirstCharge(false);
        int diamonds = pd.GetDiamondCount();
        FB.loggedEvents.Clear();
        Assert.True(UnityPurchasing.Pay("diamond_60"));
        // The receipt is queued for verification with its product ID before the next payment.
        Assert.Equal("diamond_60", LastRecord(MessageID.VerifyIAPReceipt)["productID"]);
        Assert.True(UnityPurchasing.Pay("diamond_60"));
        Assert.True(UnityPurchasing.Pay("vip_week"));
        Assert.Equal(diamonds + 180, pd.GetDiamondCount());
        // vip_week sets the first VIP expiry one week (7 × 86400 s) from now, allowing five
        // seconds either way for the time the test takes.
        Assert.InRange(pd.innerUserData.Vip1ExpireTime, GameUtil.GetUtcTime() + 7 * 86400 - 5, GameUtil.GetUtcTime() + 7 * 86400 + 5);
        Assert.Contains(101, pd.innerUserData.FirstBuyIds);
        Assert.Contains("af_purchase value=diamond_60", FB.loggedEvents);
        // Every paid purchase is completed, so none is left pending.
        Assert.Equal(0, UnityPurchasing.PendingCount);
    }

    [Fact]
    public void CatFoodBoughtFromTheShopCarriesTheTime()
    {
        ClientApp app = Shop();
        long start = app.GetClientUtcTime();
        app.BuyShopItem(2, PurchaseType.CatFood, null);
        JsonObject sent = LastRecord(MessageID.BuyShopItem);
        Assert.Equal(2, System.Convert.ToInt32(sent["id"]));
        // The sent time must fall between the client clock read before the call and after it.
        Assert.InRange(System.Convert.ToInt64(sent["time"]), start, app.GetClientUtcTime());
    }

    [Fact]
    public void LoadingDialogRunsItsLuaCallbackOnceShownAndHidesTheGlobalLoadingOnClose()
    {
        // The canvas root the dialog looks up is created only if the scene lacks one.
        if (PlatformLoadingDialog.GetGlobalLoadingCanvasRoot() == null)
            new GameObject("UICanvas2").transform.SetParent(new GameObject("FWGlobalLoadingRoot").transform);
        PlatformLoadingDialog dialog = PlatformLoadingDialog.GetInstance() ?? new GameObject("LoginLoadingHint").AddComponent<PlatformLoadingDialog>();
        // The Lua table's Shown function counts its calls in a global, so the test can see it ran
        // exactly once.
        Lua("SdkTestDialog = { Shown = function() SdkTest_shown = (SdkTest_shown or 0) + 1 end }");
        AndroidJavaObject.calls.Clear();
        dialog.ShowLoadingDialogLua("hint", "SdkTestDialog", "Shown");
        TestSetup.Frames(3);
        // The count comes back from Lua as a number, compared here as the double 1.0.
        Assert.Equal(1.0, Lua("return SdkTest_shown")[0]);
        dialog.CloseLoadingDialog();
        // The native Android call is recorded with the dialog's GameObject name, and the last
        // native call must be the close.
        Assert.Contains("com.asg.sbw.LoadingDialog.showLoadingDialog(com.unity3d.player.UnityPlayer.currentActivity, loading, " + dialog.name + ", dummyfunc)", AndroidJavaObject.calls);
        Assert.Equal("com.asg.sbw.LoadingDialog.closeLoadingDialog()", AndroidJavaObject.calls[AndroidJavaObject.calls.Count - 1]);
        Assert.False(PlatformLoadingDialog.GetGlobalLoadingCanvasRoot().gameObject.activeSelf);
    }

    [Fact]
    public void RecordingFromLuaIsCopiedAndDeleted()
    {
        // The recording is started from Lua with OnStartRecord extended by + and OnRecordComplete
        // assigned, so both delegate forms are used from script.
        RecordVedioCtr rec = new GameObject("rec").AddComponent<RecordVedioCtr>();
        string copy = System.IO.Path.Combine(Application.persistentDataPath, "gallery", "replay.mp4");
        Lua("local rec = ... SdkTest_rec = {} rec.OnStartRecord = rec.OnStartRecord + function() SdkTest_rec[1] = 'start' end " +
            "rec.OnRecordComplete = function() SdkTest_rec[2] = 'complete' end rec:PreRecord() rec:StartRecording()", rec);
        TestSetup.Frames(2);
        rec.StopRecording();
        // CopyFile is called statically from Lua and reports the copied path to its callback.
        Lua("local a, b = ... RecordVedioCtr.CopyFile(a, b, function(p) SdkTest_rec[3] = p end)", rec.videoPath, copy);
        // The three slots show that start, completion and the copied path were all recorded.
        Assert.Equal(new object[] { "start", "complete", copy }, Lua("return SdkTest_rec[1], SdkTest_rec[2], SdkTest_rec[3]"));
        Assert.True(System.IO.File.Exists(copy));
        Lua("local rec, path = ... rec:DeleteFile(path)", rec, copy);
        Assert.False(System.IO.File.Exists(copy));
        Object.DestroyImmediate(rec.gameObject);
    }
}
