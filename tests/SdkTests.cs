using System.Collections.Generic;
using Facebook.Unity;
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
}
