using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points the engine at the repository's Assets and at a fresh save folder before any game type
/// reads them, as the player does at start; the folder (with what the game writes beside its saves)
/// is removed when the tests end.
/// </summary>
public static class TestSetup
{
    [ModuleInitializer]
    public static void Init()
    {
        Application.dataPath = Path.Combine(Program.FindRoot(), "Assets");
        string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Application.persistentDataPath = Path.Combine(folder, "Game");
        Directory.CreateDirectory(Application.persistentDataPath);
        AppDomain.CurrentDomain.ProcessExit += delegate { Directory.Delete(folder, true); };
    }

    // Forgets a singleton's instance, so that the next access loads it again from its file.
    public static void Forget<T>() where T : AGF.Singleton<T>, new()
    {
        typeof(AGF.Singleton<T>).GetField("ms_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    public static void Frames(int count, float dt = 0.1f)
    {
        for (int i = 0; i < count; i++) EngineHost.Tick(dt);
    }
}
