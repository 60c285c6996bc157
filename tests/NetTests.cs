/*
 * End-to-end tests against a GameServer running in this process on loopback. The static
 * constructor picks a free port and points the client's build settings at it, so auth, login and
 * the CDN are all served by that one server. NewClient clears ClientApp's static fields by
 * reflection, so each call builds a new client. Until then ticks the engine in 0.1 s frames while
 * the server answers. AccountBook is the persisted action log, and TestSetup.Forget reloads it
 * from disk. Dispose clears the engine after every test, but the server and its user records last
 * for all of them.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using RenteVik;
using SimpleJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NetTests : IDisposable
{
    static GameServer server;

    // The game server on a free port of the settings' host, which the build settings the client reads point at.
    static NetTests()
    {
        // Port 0 lets the system choose a free port. It is read and the listener stopped, so the
        // server can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        AssetBundleManager settings = Resources.Load<AssetBundleManager>("AssetBundleManager_FW");
        settings.buildVersionConfig.authPort = port;
        settings.buildVersionConfig.loginPort = port;
        settings.buildVersionConfig.cdnServer = settings.buildVersionConfig.authHost + ":" + port;
        // Registered back under its name, so the client's later loads of these settings get the
        // new ports.
        Resources.Register("AssetBundleManager_FW", settings);
        server = new GameServer(null, port);
        server.Start();
    }

    public void Dispose()
    {
        EngineHost.Clear();
    }

    // A new ClientApp, as at the next start of the game.
    static ClientApp NewClient()
    {
        // Clearing these fields makes the next Instance build a new ClientApp.
        typeof(ClientApp).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        typeof(ClientApp).GetField("hasCreated", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        if (PlayerData.GetInstance() == null)
        {
            // PlayerData is created only when none exists, so a player loaded earlier in the test
            // is kept.
            new GameObject("PlayerData").AddComponent<PlayerData>();
        }
        return ClientApp.Instance;
    }

    // Frames of 0.1 s while the requests go out, until done (at most 150 game seconds).
    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 1500 && !done(); i++)
        {
            EngineHost.Tick(0.1f);
            // The ticks advance game time only; the short sleep gives the server's threads real
            // time to answer.
            Thread.Sleep(2);
        }
    }

    // The launch scene on a new client, as the player starts it.
    static void Launch()
    {
        NewClient();
        EngineHost.Clear();
        TestSetup.Forget<GamePatcher>();
        Program.RegisterScenes();
        SceneManager.LoadScene("LaunchLevel");
    }

    [Fact]
    public void LaunchLogsInUploadsTheActionLogAndGetsTheServersDataBack()
    {
        EngineHost.Clear();
        // Without a save, the launch signs up a new user, so the login day is 1.
        File.Delete(Application.persistentDataPath + "/userdata.dat");
        Launch();
        Until(GameUtil_Level.IsInMainLevel);
        ClientApp app = ClientApp.Instance;
        string id = app.GetUserID();
        Assert.True(GameUtil_Level.IsInMainLevel());
        Assert.Equal(id, PlayerData.GetInstance().GetUserID());
        Assert.Equal(1, PlayerData.GetInstance().innerUserData.LoginDay);
        // The server has recorded exactly one login day for this user.
        Assert.Single((JsonArray)server.GetUser(id)["loginDays"]);

        PlayerData.GetInstance().AddToPlayerOwnedJigsaw(7, new System.Collections.Generic.List<int> { 4, 5 });
        app.FinishJigsaw(7, 3);
        // Waits until every cached action has been sent and taken off the log.
        Until(delegate { return AGF.Singleton<AccountBook>.Instance.GetCachedMsgCount() == 0; });
        // The server keeps the player as JSON, which is parsed back into UserData here.
        JigsawData kept = Google.Protobuf.JsonParser.Default.Parse<UserData>(server.GetUser(id)["player"].ToString()).GetJigsawDataByID(7);
        Assert.True(kept.HasDoneOnce);
        // Reloaded from disk, the log is still empty, so sent rows are removed from the saved copy
        // too.
        TestSetup.Forget<AccountBook>();
        Assert.Equal(0, AGF.Singleton<AccountBook>.Instance.GetCachedMsgCount());

        // The local save is lost: the next login brings the server's data back.
        PlayerData.GetInstance().innerUserData = new UserData();
        // The client starts with an empty UserData, and GameLogin fetches the player from the
        // server.
        NewClient();
        new GameObject("GameLogin").AddComponent<GameLogin>();
        Until(delegate { return PlayerData.GetInstance().innerUserData.HasJigsawByID(7); });
        Assert.True(PlayerData.GetInstance().innerUserData.GetJigsawDataByID(7).HasDoneOnce);
        Assert.Equal(new[] { 4, 5 }, PlayerData.GetInstance().GetTargetMeshIDAssembledList(7));
    }

    [Fact]
    public void ASyncCalledWhileTheLaunchWaitsForLoginFinishesBoth()
    {
        EngineHost.Clear();
        Launch();
        int synced = 0;
        // The sync is asked for while the launch is still waiting on login; its callback must run
        // exactly once.
        GamePatcher.Instance.StartSyncPatchInfo(delegate { synced++; });
        Until(GameUtil_Level.IsInMainLevel);
        Assert.True(GameUtil_Level.IsInMainLevel());
        Assert.Equal(1, synced);
    }

    [Fact]
    public void AQueuedFuncThatQueuesAnotherRunsItAtTheNextTick()
    {
        ClientApp app = NewClient();
        int ran = 0;
        // A func queued while queued funcs are running waits for the next tick: 1 after the first
        // tick, 1 + 10 = 11 after the second.
        app.RunFunc(null, delegate { ran++; app.RunFunc(null, delegate { ran += 10; }); });
        app.Tick(0.1f);
        Assert.Equal(1, ran);
        app.Tick(0.1f);
        Assert.Equal(11, ran);
    }

    [Fact]
    public void ALaterLoginDayAdvancesTheScreeningDay()
    {
        EngineHost.Clear();
        string path = Application.persistentDataPath + "/zalviria/UserScreenData.dat";
        new GameObject("UserScreeningHelper").AddComponent<UserScreeningHelper>();
        NewClient();
        EngineHost.Tick(0.1f);
        // The screening file's day index, as the first tick left it.
        int day = AGF.FileHelper.LoadObjectFromJson<UserScreenSDKFile>(path).iZalviRiaLoginIndex;
        PlayerData.GetInstance().SetLoginDay(1);
        PlayerData.GetInstance().SetLoginDay(1);
        // Setting day 1 again changes nothing; only the move to day 2 adds one to the index.
        PlayerData.GetInstance().SetLoginDay(2);
        Assert.Equal(day + 1, AGF.FileHelper.LoadObjectFromJson<UserScreenSDKFile>(path).iZalviRiaLoginIndex);
    }

    [Fact]
    public void RefusedOrUnreadableLoginIsReportedOnce()
    {
        ClientApp app = NewClient();
        int calls = 0;
        Action<bool> result = delegate (bool ok) { Assert.False(ok); calls++; };
        // Code 500 is a refusal, the next reply has a code that is not a number, and the auth
        // reply lacks what login needs. Each reports false exactly once.
        app.OnGameLogin("{\"code\":500}", result);
        Assert.Equal(1, calls);
        app.OnGameLogin("{\"code\":\"{0}\"}", result);
        Assert.Equal(2, calls);
        app.OnAuthLogin("{\"status\":\"ok\"}", result);
        Assert.Equal(3, calls);
    }

    [Fact]
    public void OfflineOnlyTheActionLogTakesRequests()
    {
        ClientApp app = NewClient();
        AccountBook book = AGF.Singleton<AccountBook>.Instance;
        int before = book.GetCachedMsgCount();
        // This client has not logged in, so the login request is refused, while FinishTutorial is
        // taken and added to the action log.
        Assert.False(app.HttpGameRequest(MessageID.ClientLogin));
        Assert.True(app.HttpGameRequest(MessageID.FinishTutorial));
        Assert.Equal(before + 1, book.GetCachedMsgCount());
    }

    static JsonObject Data(string json)
    {
        return SimpleJson.SimpleJson.DeserializeObject<JsonObject>(json);
    }

    [Fact]
    public void ActionLogMergesRepeatsAndKeepsItsRows()
    {
        NewClient();
        TestSetup.Forget<AccountBook>();
        AccountBook book = AGF.Singleton<AccountBook>.Instance;
        int before = book.GetCachedMsgCount();
        // Nine Record calls leave only four new rows, so repeated messages are merged into earlier
        // rows instead of each being added.
        book.Record(MessageID.CleanAssembledList, Data("{\"id\":901}"));
        book.Record(MessageID.FinishJigsaw, Data("{\"id\":901}"));
        book.Record(MessageID.FinishJigsaw, Data("{\"id\":902,\"note\":\"it's\"}"));
        book.Record(MessageID.FinishJigsaw, Data("{\"id\":902}"));
        book.Record(MessageID.WatchAdvertisement, Data("{\"id\":5,\"type\":1,\"count\":1}"));
        book.Record(MessageID.WatchAdvertisement, Data("{\"id\":5,\"type\":1,\"count\":1}"));
        book.Record(MessageID.ViewCollection, Data("{\"id\":1}"));
        book.Record(MessageID.BuyShopItem, Data("{\"id\":1,\"type\":1}"));
        book.Record(MessageID.BuyShopItem, Data("{\"id\":1,\"type\":3,\"time\":5}"));
        Assert.Equal(before + 4, book.GetCachedMsgCount());
        TestSetup.Forget<AccountBook>();
        // After a reload from disk the count is unchanged, so every row, including the note with a
        // quote, was saved and read back.
        Assert.Equal(before + 4, AGF.Singleton<AccountBook>.Instance.GetCachedMsgCount());
    }

    [Fact]
    public void VersionCheckPassesMaintenanceAndUpdateAndReloadsOnKick()
    {
        ClientApp app = NewClient();
        if (LangUtil.GetInstance() == null)
        {
            new GameObject("LangUtil").AddComponent<LangUtil>();
        }
        JsonObject reply = Data("{\"code\":503}");
        // Maintenance (503) is passed: the call returns true and rewrites the reply's code to OK.
        Assert.True(app.HandleVersionCheck(reply));
        Assert.Equal(Code.OK, reply["code"]);
        reply = Data("{\"code\":501}");
        // The update code (501) is also rewritten to OK.
        app.HandleVersionCheck(reply);
        Assert.Equal(Code.OK, reply["code"]);

        PlayerData.GetInstance().innerUserData.UpdateUserOwnedJigsaw(3, new System.Collections.Generic.List<int> { 1 });
        reply = Data("{\"code\":502,\"player\":{\"heartCount\":4}}");
        // On 502 the code stays, and the reply's player replaces the local data: 4 hearts, and
        // jigsaw 3 is gone.
        app.HandleVersionCheck(reply, 1, new JsonObject());
        Assert.Equal(502L, reply["code"]);
        Assert.Equal(4, PlayerData.GetInstance().GetHeartCount());
        Assert.False(PlayerData.GetInstance().innerUserData.HasJigsawByID(3));
    }

    [Fact]
    public void DeviceUuidIsWrittenOnceAndReadBack()
    {
        string path = Application.persistentDataPath + "/uuid.dat";
        File.Delete(path);
        NewClient();
        // The first client writes uuid.dat, and a second client leaves the same contents.
        string first = File.ReadAllText(path);
        NewClient();
        Assert.Equal(first, File.ReadAllText(path));
        // The decrypted id is 32 characters long.
        Assert.Equal(32, GameEncoding.DecryptDES(first, "UUID_KEY_PLACEHOLDER").Length);
    }
}
