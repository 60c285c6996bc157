/*
 * Drives the cat level end to end on the stub engine. Each test builds a fresh level with Level,
 * presses buttons by invoking their onClick, moves time on with TestSetup.Frames, then checks the
 * player's data, the UI and the messages queued in the action log. Pending reads that queue, so
 * tests count the messages of one id before and after an action and compare the difference.
 */
using System.Collections.Generic;
using RenteVik;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test and calls Dispose after it, so the cleanup below runs
/// once per test.
/// </summary>
public class CatTests : System.IDisposable
{
    // The level goes, and so do the counters its purchases raised, for the tests that follow.
    public void Dispose()
    {
        EngineHost.Clear();
        string screening = Application.persistentDataPath + "/zalviria/UserScreenData.dat";
        if (System.IO.File.Exists(screening)) System.IO.File.Delete(screening);
    }

    // The cat level loaded for a player with 50 spirits, the given cat tutorial state and bells.
    static PlayerData Level(uint catTutorial, int bells = 0, uint food = 0)
    {
        EngineHost.Clear();
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        new GameObject("LangUtil").AddComponent<LangUtil>();
        new GameObject("PriviFenSDKUtils").AddComponent<PriviFenSDKUtils>();
        PlayerData player = new GameObject("PlayerData").AddComponent<PlayerData>();
        player.innerUserData = new UserData();
        player.innerUserData.SpiritCount = 50;
        player.innerUserData.IsFinishCatTutorial = catTutorial;
        player.innerUserData.AddOwnedArtBookPiece(RenteVik.UserData.GoldBellID, bells);
        player.innerUserData.CurrentCatFood = food;
        FW_SystemSetting.Instance.SetIsInCatCallBackTutorial(false);
        // Any food left means the cat is not at home: Level(2, 0, 101) starts with the cat away,
        // while the default of 0 keeps it home.
        FW_SystemSetting.Instance.SetIsCatInHome(food == 0);
        Program.RegisterScenes();
        SceneManager.LoadScene(PlayerData.GetCatLevelName());
        new GameObject("UserScreeningHelper").AddComponent<UserScreeningHelper>();
        // Two frames at 1/30 s let the freshly loaded scene run its start-up before the test looks
        // at it.
        TestSetup.Frames(2, 1f / 30);
        return player;
    }

    static T Find<T>(string name) where T : UnityEngine.Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    // The data of each message of the id waiting in the action log.
    static List<SimpleJson.JsonObject> Pending(int msgId)
    {
        List<SimpleJson.JsonObject> found = new List<SimpleJson.JsonObject>();
        // CachedMsg is private, so it is read by reflection; each entry's msgId and data are
        // public fields of a type the test does not name, read the same way.
        foreach (object m in (System.Collections.IList)typeof(AccountBook).GetField("CachedMsg", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AGF.Singleton<AccountBook>.Instance))
        {
            if ((int)m.GetType().GetField("msgId").GetValue(m) == msgId) found.Add((SimpleJson.JsonObject)m.GetType().GetField("data").GetValue(m));
        }
        return found;
    }

    static void Tap(string name)
    {
        Find<Button>(name).onClick.Invoke();
        TestSetup.Frames(1, 1f / 30);
    }

    [Fact]
    public void PointStaysThenGoesColdAndPassesByWeight()
    {
        EngineHost.Clear();
        CatPoint point = new GameObject("point").AddComponent<CatPoint>();
        point.SetCatPoint(100, new Vector3(2, 1, 0), 1f, CatPoint.PointFunction.EPT_RandomEvent, CatAnimatorHelper.CatAnimatorState.ECAS_Sit);
        point.ColdTime = 0.5f;
        int changes = 0;
        point.onChangePoint = delegate { changes++; };
        // Five arrivals of 0.25 s each add up to 1.25 s, and the point is expected to report a
        // change exactly once across them and to be cold right after.
        for (int i = 0; i < 5; i++) point.OnCatArrivePoint(0.25f);
        Assert.Equal(1, changes);
        Assert.True(point.IsPointInColdState);
        // Seven frames are expected to carry the point past its 0.5 s ColdTime.
        TestSetup.Frames(7);
        Assert.False(point.IsPointInColdState);
        for (int i = 0; i < 200; i++) Assert.True(point.IsNeedTriggerEvent());
        // Every one of 200 draws triggers before this line and none after it, so the event check
        // turns on Weight rather than on chance.
        point.Weight = 0;
        for (int i = 0; i < 200; i++) Assert.False(point.IsNeedTriggerEvent());
    }

    [Fact]
    public void FirstFeedTutorialBuysTheFoodAndRestoresTheUI()
    {
        PlayerData player = Level(0);
        // Counted before the purchase, so the assertion below sees exactly one new BuyShopItem
        // message whatever the level queued on load.
        int bought = Pending(MessageID.BuyShopItem).Count;
        Assert.True(GameObject.Find("CatTutorial").activeSelf);
        Assert.False(Find<Button>("ShopBtn").enabled);
        Assert.False(Find<Button>("FurnitureButton").enabled);
        // Tapping a spirit moves the tutorial on; the 20 frames give it time to reach the step
        // where FeedButton is enabled.
        GameObject.Find("Sprite(Clone)").GetComponent<Button>().onClick.Invoke();
        TestSetup.Frames(20, 1f / 30);
        Assert.True(Find<Button>("FeedButton").enabled);
        Tap("FeedButton");
        Transform content = GameObject.Find("Content").transform;
        // During the tutorial the first item cannot be chosen and Buy stays off until an item is
        // picked; the fourth item, index 3, is the one bought.
        Assert.False(content.GetChild(0).GetComponent<Button>().interactable);
        Assert.False(Find<Button>("BuyButton").enabled);
        content.GetChild(3).GetComponent<Button>().onClick.Invoke();
        Assert.True(Find<Button>("BuyButton").enabled);
        Tap("Yes");

        // 50 spirits go down to 41, so the item at index 3 costs 9 and raises the food from 0 to
        // 104.
        Assert.Equal(41, player.GetSpiritCount());
        Assert.Equal(104u, player.innerUserData.CurrentCatFood);
        Assert.True(player.IsCatTravelling());
        Assert.Equal(bought + 1, Pending(MessageID.BuyShopItem).Count);
        Assert.True(player.HasFinishFeedCatTutorial());
        Assert.Null(GameObject.Find("CatTutorial"));
        Assert.True(Find<Button>("ShopBtn").enabled);
        Assert.True(Find<Button>("FurnitureButton").enabled);
        Assert.True(content.GetChild(0).GetComponent<Button>().interactable);
    }

    [Fact]
    public void TappedSpiritsGoToTheServerWithTheShownCountAndSpawnTime()
    {
        uint start = (uint)GameUtil.GetUtcTime();
        Level(2);
        List<SimpleJson.JsonObject> before = Pending(MessageID.ClickSpirit);
        // The count sent is cumulative: if a ClickSpirit message is already waiting, two taps must
        // raise its count by 2; with none, the expected count is 2.
        int count = before.Count == 0 ? 0 : System.Convert.ToInt32(before[0]["count"]);
        Tap("Sprite(Clone)");
        Tap("Sprite(Clone)");
        SimpleJson.JsonObject sent = Pending(MessageID.ClickSpirit)[0];
        Assert.Equal(count + 2, System.Convert.ToInt32(sent["count"]));
        Assert.Equal(1u, System.Convert.ToUInt32(sent["remainCount"]));
        // start is taken before Level, so the spawn time must fall between the level's start and
        // now.
        Assert.InRange(System.Convert.ToUInt32(sent["spawnTime"]), start, (uint)GameUtil.GetUtcTime());
    }

    [Fact]
    public void CatWandersThenEatsTheFoodAndLeaves()
    {
        // One fixed draw of the random points: fed at some spots mid-turn, the cat's facing flags
        // can lose a turn (the game's own logic), and it walks off.
        UnityEngine.Random.InitState(1);
        PlayerData player = Level(2);
        Transform cat = GameObject.Find("CatObj").transform;
        Animator animator = cat.GetComponentInChildren<Animator>();
        Vector3 start = cat.position;
        // The first point is drawn between floor 1's edges, not left at the origin.
        Assert.NotEqual(0f, start.x);
        bool left = false;
        player.delageteOnCatLeaveHome = delegate { left = true; };
        // Up to 3000 frames of 1/30 s, 100 s of game time, stopping once the cat has moved and its
        // animator is in the Sit state.
        for (int i = 0; i < 3000 && (cat.position == start || !animator.GetCurrentAnimatorStateInfo(0).IsName("Sit")); i++) TestSetup.Frames(1, 1f / 30);
        Assert.NotEqual(start, cat.position);

        Tap("FeedButton");
        GameObject.Find("Content").transform.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Tap("Yes");
        Assert.True(GameObject.Find("Food").activeSelf);
        for (int i = 0; i < 3000 && !left; i++) TestSetup.Frames(1, 1f / 30);
        Assert.True(left);
        Assert.Null(GameObject.Find("Food"));
        Assert.True(GameObject.Find("TravellingLabel").activeSelf);
        Assert.True(Mathf.Abs(cat.position.x - GameObject.Find("CatOutPoint").transform.position.x) < 0.1f);
    }

    [Fact]
    public void ReturnedCatsPiecesAreClaimed()
    {
        // Food 101 starts the cat away, as Level sets it, and tutorial state 2 leaves no tutorial
        // on screen.
        PlayerData player = Level(2, 0, 101);
        int claims = Pending(MessageID.ClaimCatPiece).Count;
        Assert.Null(GameObject.Find("CatTutorial"));
        Assert.True(player.CanClaimCat());
        Assert.True(Find<Button>("ReceiveButton").enabled);
        // A claim that cannot be worked out hands nothing on and leaves the button for another try.
        LuaState lua = AppFacade.Instance.GetManager<LuaManager>("LuaManager").State;
        // Removes DataManager.GetFirstCatPiece from the Lua state, keeping it in a global so it
        // can be put back after one failed tap.
        lua.DoString("CatTest_first = DataManager.GetFirstCatPiece DataManager.GetFirstCatPiece = nil");
        Tap("ReceiveButton");
        lua.DoString("DataManager.GetFirstCatPiece = CatTest_first");
        Assert.True(player.CanClaimCat());
        Assert.True(Find<Button>("ReceiveButton").enabled);
        Tap("ReceiveButton");

        Assert.True(player.CanFeedCat());
        Assert.True(player.HasFinishAllCatTutorial());
        Assert.Equal(1, player.innerUserData.GetOwnedArtBookPieceCount(2001));
        Assert.NotNull(GameObject.Find("Lingjiang(Clone)"));
        Assert.Equal(claims + 1, Pending(MessageID.ClaimCatPiece).Count);
        Assert.False(Find<Button>("ReceiveButton").enabled);
    }

    [Fact]
    public void CallBackTutorialRunsOnlyWithABellAndRestoresTheBar()
    {
        Level(2);
        Assert.False(Object.FindObjectOfType<CatCallBackTutorial>().enabled);
        Assert.False(FW_SystemSetting.Instance.GetIsInCatCallBackTutorial());

        // Level clears the engine itself, so a second call builds a new level, this time with one
        // gold bell.
        Level(2, 1);
        TestSetup.Frames(5, 1f / 30);
        Assert.True(FW_SystemSetting.Instance.GetIsInCatCallBackTutorial());
        Assert.False(Find<Button>("ShopBtn").enabled);
        Assert.False(Find<Button>("FurnitureButton").enabled);
        // Setting isOn fires onValueChanged at once, so the finger on RecallBtn is expected
        // without waiting a frame.
        Find<Toggle>("180MinBell").isOn = true;
        Assert.True(GameObject.Find("RecallBtn").transform.Find("Finger").gameObject.activeSelf);
        Tap("RecallBtn");

        Assert.False(FW_SystemSetting.Instance.GetIsInCatCallBackTutorial());
        Assert.True(Find<Button>("ShopBtn").enabled);
        Assert.True(Find<Button>("FurnitureButton").enabled);
        Assert.False(Object.FindObjectOfType<CatCallBackTutorial>().enabled);
    }
}
