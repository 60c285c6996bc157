using System.Collections.Generic;
using Facebook.Unity;
using LuaFramework;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class SdkTests
{
    static List<string> FacebookLogin()
    {
        List<string> results = new List<string>();
        SDKIntergrationManager manager = new SDKIntergrationManager();
        manager.RigisterSDK(new FacebookIntergration());
        manager.SDKLogin(delegate (string id) { results.Add("token " + id); }, delegate { results.Add("fail"); });
        return results;
    }

    [Fact]
    public void FacebookLoginFailsUnsignedAndHandsOverTheUserIdOnceSignedIn()
    {
        Application.platform = RuntimePlatform.Android;
        try
        {
            Assert.Equal(new[] { "fail" }, FacebookLogin());
            FB.SignIn("1234", "Ann Lee Smith");
            Assert.Equal(new[] { "token 1234" }, FacebookLogin());
            Assert.Equal("AnnLee", FacebookIntergration.PlaformName);
        }
        finally
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
            FB.SignIn(null, null);
        }
    }

    [Fact]
    public void FirstLevelReportIsSentOncePerLevel()
    {
        PriviFenSDKUtils sdk = new GameObject("sdk").AddComponent<PriviFenSDKUtils>();
        PriviFenNative.reports.Clear();
        sdk.ReportFirstLevelEnter(31, 2);
        sdk.ReportFirstLevelEnter(31, 2);
        TestSetup.Forget<PriviFenSDKDate>();
        sdk.ReportFirstLevelEnter(31, 2);
        sdk.ReportFirstLevelEnter(32, 2);
        Assert.Equal(2, PriviFenNative.reports.Count);
        Assert.Equal(32, PriviFenNative.reports[1].Value["level"]);
        Object.DestroyImmediate(sdk.gameObject);
    }

    [Fact]
    public void UserScreeningSendsEachDaysMilestonesOnce()
    {
        UserScreeningHelper helper = new GameObject("screening").AddComponent<UserScreeningHelper>();
        TestSetup.Frames(1);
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
        Assert.Equal(new[] { "time4", "time2", "time8", "time10" }, FB.loggedEvents);
        Object.DestroyImmediate(helper.gameObject);
    }

    static object[] Lua(string body, params object[] args)
    {
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").State.DoString("function SdkTest_f(...) " + body + " end");
        return Util.CallMethod("_G", "SdkTest_f", args);
    }

    [Fact]
    public void StoreDrivenFromLuaAnswersUnpaidUntilTheTestPays()
    {
        object[] r = Lua("local M = UnityEngine.Purchasing.IAPButtonStoreManager local m = M.CreateInstance() " +
            "m:AddMobileProduct('lua.gem', 'ios.gem', 'gp.gem', 0) m:OnClientLogin() SdkTest_got = {} " +
            "M.RegisterOnProcessPurchaseFail(function(p, why) SdkTest_got[#SdkTest_got + 1] = tostring(why) end) " +
            "M.RegisterOnProcessPurchaseSuccess(function(id, t, receipt) SdkTest_got[#SdkTest_got + 1] = id .. ' ' .. t end) " +
            "return m:HasProductInCatalog('lua.gem'), m:InitiatePurchase('lua.gem'), m:CanRequestNewPurchase(), SdkTest_got[1]");
        Assert.Equal(new object[] { true, true, true, "PaymentDeclined" }, r);
        Assert.True(UnityPurchasing.Pay("lua.gem"));
        r = Lua("local m = UnityEngine.Purchasing.IAPButtonStoreManager.Instance " +
            "return SdkTest_got[2], m:HasPendingTransaction(), m:OnReceiveGameServerPurchaseValidation('lua.gem'), m:HasPendingTransaction()");
        Assert.StartsWith("lua.gem T", (string)r[0]);
        Assert.False((bool)r[3]);
        Assert.Equal(0, UnityPurchasing.PendingCount);
    }

    [Fact]
    public void LoadingDialogRunsItsLuaCallbackOnceShownAndHidesTheGlobalLoadingOnClose()
    {
        GameObject root = new GameObject("FWGlobalLoadingRoot");
        new GameObject("UICanvas2").transform.SetParent(root.transform);
        PlatformLoadingDialog dialog = new GameObject("LoginLoadingHint").AddComponent<PlatformLoadingDialog>();
        Lua("SdkTestDialog = { Shown = function() SdkTest_shown = (SdkTest_shown or 0) + 1 end }");
        AndroidJavaObject.calls.Clear();
        PlatformLoadingDialog.GetInstance().ShowLoadingDialogLua("hint", "SdkTestDialog", "Shown");
        TestSetup.Frames(3);
        Assert.Equal(1.0, Lua("return SdkTest_shown")[0]);
        PlatformLoadingDialog.GetInstance().CloseLoadingDialog();
        Assert.Contains(AndroidJavaObject.calls, c => c.StartsWith("com.asg.sbw.LoadingDialog.showLoadingDialog(com.unity3d.player.UnityPlayer.currentActivity, loading, "));
        Assert.Equal("com.asg.sbw.LoadingDialog.closeLoadingDialog()", AndroidJavaObject.calls[AndroidJavaObject.calls.Count - 1]);
        Assert.False(root.transform.Find("UICanvas2").gameObject.activeSelf);
        Object.DestroyImmediate(dialog.gameObject);
        Object.DestroyImmediate(root);
    }

    [Fact]
    public void RecordingFromLuaIsCopiedAndDeleted()
    {
        RecordVedioCtr rec = new GameObject("rec").AddComponent<RecordVedioCtr>();
        string copy = System.IO.Path.Combine(Application.persistentDataPath, "gallery", "replay.mp4");
        Lua("local rec = ... SdkTest_rec = {} rec.OnStartRecord = rec.OnStartRecord + function() SdkTest_rec[1] = 'start' end " +
            "rec.OnRecordComplete = function() SdkTest_rec[2] = 'complete' end rec:PreRecord() rec:StartRecording()", rec);
        TestSetup.Frames(2);
        rec.StopRecording();
        Lua("local a, b = ... RecordVedioCtr.CopyFile(a, b, function(p) SdkTest_rec[3] = p end)", rec.videoPath, copy);
        Assert.Equal(new object[] { "start", "complete", copy }, Lua("return SdkTest_rec[1], SdkTest_rec[2], SdkTest_rec[3]"));
        Assert.Equal("frames: 2", System.IO.File.ReadAllText(copy));
        Lua("local rec, path = ... rec:DeleteFile(path)", rec, copy);
        Assert.False(System.IO.File.Exists(copy));
        Object.DestroyImmediate(rec.gameObject);
    }
}
