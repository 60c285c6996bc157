using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does what Unity does with the launch scene: sets the paths, creates the scenes' objects with the
/// game's own components, and runs frames until stdin closes or "quit" is typed.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 30f;

    public static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Game.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir ?? Directory.GetCurrentDirectory();
    }

    // The scenes: what each one holds, created in code.
    public static void RegisterScenes()
    {
        SceneManager.RegisterScene("LaunchLevel", delegate
        {
            new GameObject("LangUtil").AddComponent<LangUtil>();
            StartSDKs();
            new GameObject("PlayerData").AddComponent<PlayerData>();
            new GameObject("UI_NetworkLoading").AddComponent<UI_NetworkLoading>();
            new GameObject("GameLogin").AddComponent<GameLogin>();
            new GameObject("Console").AddComponent<ConsoleCommandRouter>().routineCommands = new string[0];
            // The profiling buttons of a non-shipping build, kept across scenes.
            GameObject.DontDestroyOnLoad(new GameObject("ProfileUtil", typeof(ProfileUtil)));
            // The player's settings: loaded from setting.dat (or made and saved) and pushed to the engine.
            AGF.Singleton<FW_SystemSetting>.Instance.ForceApplyAll();
            Debug.Log("settings: " + FW_SystemSetting.filePath);
            // Lua's frame timers (Common.Util.TimerHelper) tick on an object that outlives the scenes.
            GameObject timers = new GameObject("TimerHelper");
            timers.AddComponent<Common.Util.TimerHelper>();
            GameObject.DontDestroyOnLoad(timers);
        });
        SceneManager.RegisterScene("LoginLevel", delegate
        {
            new GameObject("Login");
        });
        SceneManager.RegisterScene(PlayerData.GetCatLevelName(), CatLevel.Build);
        ConsoleCommandsRepository.Instance.RegisterCommand("Tap", CatLevel.Tap);
        SceneManager.RegisterScene("MainLevel", delegate
        {
            new GameObject("Main").AddComponent<DebugLoginHelper>();
            // The main screen's account age: the birth date and its day count.
            DateWidget date = new GameObject("DateWidget").AddComponent<DateWidget>();
            date.BirthDate = new GameObject("BirthDate", typeof(UnityEngine.UI.Text));
            date.ElapsedDay = new GameObject("ElapsedDay", typeof(UnityEngine.UI.Text));
        });
        SceneManager.RegisterScene(PlayerData.GetBattleLevelName(), JigsawLevel.Build);
    }

    // The game server the settings point at, on 127.0.0.1; it keeps its users next to the saves.
    public static GameServer StartGameServer()
    {
        GameServer server = new GameServer(Path.Combine(Application.persistentDataPath, "gameserver.json"),
            BuildVersionConfig.FinalAuthPort, BuildVersionConfig.FinalLoginPort);
        server.Start();
        return server;
    }

    // The launch scene's SDK objects (crash reporting, the analytics bridge, the user screening, the
    // loading dialog and its global loading UI), and the SDKs registered as the game registers them.
    public static void StartSDKs()
    {
        new GameObject("Bugly").AddComponent<BuglyMain>();
        PriviFenSDKUtils.Initialize();
        new GameObject("UserScreeningHelper").AddComponent<UserScreeningHelper>();
        GameObject loading = new GameObject("FWGlobalLoadingRoot");
        new GameObject("UICanvas2").transform.SetParent(loading.transform);
        new GameObject("UICanvas").transform.SetParent(loading.transform);
        LuaFramework.AppFacade.Instance.AppGameManager.AddComponent<PlatformLoadingDialog>();
        SDKIntergrationManager.Instance.RigisterSDK(new AppsFlyerIntergration());
        SDKIntergrationManager.Instance.RigisterSDK(new FacebookIntergration());
    }

    // A typed line goes to the in-game console: the first word is the command, the rest its arguments.
    public static void RunCommand(string line)
    {
        if (JigsawLevel.HostInput(line)) return;
        string[] split = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (split.Length == 0) return;
        // The shop's buy button, typed at the player: "buy <productID>" starts a purchase in the store.
        if (split[0] == "buy" && split.Length == 2)
        {
            Debug.Log("purchase started: " + UnityEngine.Purchasing.IAPButtonStoreManager.Instance.InitiatePurchase(split[1]));
            return;
        }
        string[] args = new string[split.Length - 1];
        Array.Copy(split, 1, args, 0, args.Length);
        ConsoleCommandsRepository.Instance.ExecuteCommand(split[0], args, delegate (string answer) { Debug.Log(answer); });
    }

    public static int Main(string[] args)
    {
        string root = FindRoot();
        Application.dataPath = Path.Combine(root, "Assets");
        string saves = Environment.GetEnvironmentVariable("GAME_PERSISTENT_PATH");
        if (!string.IsNullOrEmpty(saves))
        {
            Application.persistentDataPath = saves;
        }
        Directory.CreateDirectory(Application.persistentDataPath);
        GameServer server = StartGameServer();
        RegisterScenes();
        SceneManager.LoadScene("LaunchLevel");
        Debug.Log("started: " + SceneManager.GetActiveScene().name);

        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(delegate ()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lines.Add(line);
            }
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        while (!EngineHost.quitRequested)
        {
            string line;
            while (lines.TryTake(out line))
            {
                if (line.Trim() == "quit")
                {
                    EngineHost.quitRequested = true;
                    break;
                }
                // A line that throws is logged, as the engine logs a script's exception, and the player goes on.
                try
                {
                    RunCommand(line);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            if (lines.IsCompleted)
            {
                break;
            }
            EngineHost.Tick(FrameTime);
            Thread.Sleep((int)(FrameTime * 1000));
        }
        EngineHost.Quit();
        server.Stop();
        Debug.Log("quit after " + Time.frameCount + " frames");
        return 0;
    }
}
