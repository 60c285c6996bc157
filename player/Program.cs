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
            new GameObject("Main");
        });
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
        SDKIntergrationManager.Instance.RigisterSDK(new FacebookIntergration());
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
        RegisterScenes();
        SceneManager.LoadScene("LaunchLevel");
        // Lua starts as GamePatcher starts it, here until the login joins.
        LuaFramework.LuaHelper.ConditionalStarupLuaManager(null, LuaFramework.LuaHelper.ExtractABResourceLevel.Full);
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
                Debug.Log("> " + line);
            }
            if (lines.IsCompleted)
            {
                break;
            }
            EngineHost.Tick(FrameTime);
            Thread.Sleep((int)(FrameTime * 1000));
        }
        EngineHost.Quit();
        Debug.Log("quit after " + Time.frameCount + " frames");
        return 0;
    }
}
