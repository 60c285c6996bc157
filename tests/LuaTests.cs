/*
 * Checks C# types exposed to Lua. Each Run redefines a global Lua function LuaTest_f with the
 * given body and calls it through Util.CallMethod, passing C# arguments as Lua's "...". Returned
 * Lua numbers arrive as doubles (1.0, 5.0), and C# objects passed through Lua keep their identity,
 * which Assert.Same checks.
 */
using System;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    // Lua as the game starts it.
    static LuaState Lua()
    {
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        // The state belongs to the manager registered under "LuaManager".
        return AppFacade.Instance.GetManager<LuaManager>("LuaManager").State;
    }

    static object[] Run(string body, params object[] args)
    {
        // Each call overwrites the previous LuaTest_f, so one function name serves every body.
        Lua().DoString("function LuaTest_f(...) " + body + " end");
        return Util.CallMethod("_G", "LuaTest_f", args);
    }

    [Fact]
    public void RedPointSystemAndDataFromLua()
    {
        FW_RedPointSystem rp = AGF.Singleton<FW_RedPointSystem>.Instance;
        object[] r = Run("local s = FW_RedPointSystem.Instance s:AddToPreview(41) local d = FW_RedPointData.New() d.bCatLevelNeedRedPoint = true " +
            "return s:HasPreview(41), s.PlayerRPContent, s, d.bCatLevelNeedRedPoint, FW_RedPointSystem.filePath, tostring(d)");
        Assert.True(rp.HasPreview(41));
        Assert.Equal(true, r[0]);
        // The same objects come back, not copies.
        Assert.Same(rp.PlayerRPContent, r[1]);
        Assert.Same(rp, r[2]);
        Assert.Equal(true, r[3]);
        Assert.Equal(FW_RedPointSystem.filePath, r[4]);
        // tostring of a FW_RedPointData gives its type name.
        Assert.Equal("FW_RedPointData", r[5]);
        // Undoes the preview so the shared, saved red point data goes back to how it was.
        rp.RemovePreview(41);
    }

    [Fact]
    public void GameManagerAndCountDownFromLua()
    {
        GameManager gm = LuaHelper.GetGameManager();
        CountDownOfRank cd = new GameObject("rank", typeof(UnityEngine.UI.Text)).AddComponent<CountDownOfRank>();
        // The handler is subscribed only for CheckExtractResource(0) and removed before the call
        // with 1, so got holds one message. It is the Minimum-level message naming
        // Application.dataPath.
        object[] r = Run("local gm, cd, cd2 = ... local got = {} local f = function(m) got[#got + 1] = m end " +
            "gm.onLogger = gm.onLogger + f gm:CheckExtractResource(0) gm.onLogger = gm.onLogger - f gm:CheckExtractResource(1) " +
            "gm:SetLocalVersion('1.2') local ok, id = gm:GetLocalVersion('', '') " +
            "LuaFramework.GameManager.bShowGlobalActionProgressUI = false cd:StartCountDown(1700000000000) " +
            "return gm:HasInitialized(), #got, got[1], ok, id, LuaFramework.GameManager.bShowGlobalActionProgressUI, cd == cd, cd == cd2",
            gm, cd, new GameObject("other").AddComponent<CountDownOfRank>());
        // cd == cd compares true, while two different CountDownOfRank components compare false.
        Assert.Equal(new object[] { true, 1.0, "resources ready (Minimum): " + Application.dataPath, true, "1.2", false, true, false }, r);
        Assert.False(GameManager.bShowGlobalActionProgressUI);
        // Resets the static flag that the Lua code cleared.
        GameManager.bShowGlobalActionProgressUI = true;
    }

    [Fact]
    public void TimerHelperCallsLuaBack()
    {
        Common.Util.TimerHelper timer = new GameObject("timer").AddComponent<Common.Util.TimerHelper>();
        object[] r = Run("local T = Common.Util.TimerHelper LuaTest_hits = {} " +
            "return T.addCallback(function(a) LuaTest_hits[#LuaTest_hits + 1] = a end, 0.25, 'arg', 0, false), T.getInst()");
        Assert.Same(timer, r[1]);
        TestSetup.Frames(5);
        // After five frames, the callback has run once with 'arg'.
        Assert.Equal(new object[] { 1.0, "arg" }, Run("return #LuaTest_hits, LuaTest_hits[1]"));
        // Dropping a callback that has already fired returns false.
        Assert.Equal(new object[] { false }, Run("return Common.Util.TimerHelper.dropCallback(...)", r[0]));
        UnityEngine.Object.DestroyImmediate(timer.gameObject);
    }

    [Fact]
    public void CallMethodCallsModuleFunctions()
    {
        Lua().DoString("LuaTest = {} function LuaTest.Sum(a, b, c) return a + b, c end");
        Assert.Equal(new object[] { 5.0, "x" }, Util.CallMethod("LuaTest", "Sum", 2, 3, "x"));
        // Calling a function the module lacks gives null.
        Assert.Null(Util.CallMethod("LuaTest", "Missing", 1));
    }
}
