/*
 * Drives the in-game console. Commands go through the repository singleton with a callback that
 * receives the answer. A router component runs its routine commands on a timer, and the profile UI
 * starts and stops the profiler's log file. Run keeps the answer in a static field, so it depends
 * on the callback being called before ExecuteCommand returns.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.SceneManagement;
using Xunit;

public class ConsoleTests
{
    /// <summary>
    /// The last answer from any command. It is shared by all tests and keeps its old value if a
    /// command never answers.
    /// </summary>
    static string answer;

    static string Run(string command, params string[] args)
    {
        ConsoleCommandsRepository.Instance.ExecuteCommand(command, args, delegate (string a) { answer = a; });
        return answer;
    }

    static ConsoleCommandRouter NewRouter(params string[] routine)
    {
        ConsoleCommandRouter router = new GameObject("Console").AddComponent<ConsoleCommandRouter>();
        router.routineCommands = routine;
        // One frame lets the router's startup run before any command is sent.
        TestSetup.Frames(1);
        return router;
    }

    [Fact]
    public void TypedCommandsRunAndAnswer()
    {
        NewRouter();
        GameObject fx = new GameObject("Fx");
        fx.AddComponent<ParticleSystem>();

        Assert.Equal("OK", Run("Slomo", "0.5"));
        Assert.Equal(0.5f, Time.timeScale);
        Time.timeScale = 1f;
        // A missing argument gives an answer instead of an exception.
        Assert.Equal("need 1 param", Run("Slomo"));

        // With "false", particle objects are deactivated, and "true" turns them back on.
        Run("ShowParticles", "false");
        Assert.False(fx.activeSelf);
        Assert.Equal("OK", Run("ShowParticles", "true"));
        Assert.True(fx.activeSelf);

        Debug.Log("something to clear");
        Run("Clear");
        Assert.Equal("", ConsoleLog.Instance.log);
        Assert.Equal("OK", Run("UnloadUnusedAssets"));

        SceneManager.RegisterScene("ConsoleTestLevel", delegate { });
        Run("LoadLevel", "ConsoleTestLevel");
        Assert.Equal("ConsoleTestLevel", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RoutineCommandsRunEverySecond()
    {
        int runs = 0;
        ConsoleCommandRouter router = NewRouter("Count now");
        ConsoleCommandsRepository.Instance.RegisterCommand("Count", delegate (string[] args) { runs += args.Length; return "OK"; });
        TestSetup.Frames(25);
        // "Count now" passes one argument, so each run adds 1; a total of 2 means the routine ran
        // twice in 25 frames.
        Assert.Equal(2, runs);
        Object.DestroyImmediate(router.gameObject);
    }

    [Fact]
    public void ProfileButtonsWriteTheLogUntilStopped()
    {
        Assert.True(new GameObject("Profile").AddComponent<ProfileUtil>().enabled);
        // Setting the pressed label makes the start button's click happen on the next OnGUI.
        GUILayout.pressed = "开始记录 Profile";
        TestSetup.Frames(3);
        // The path is read while recording is on, because stopping resets logFile to empty.
        string file = Profiler.logFile;
        Assert.True(Profiler.enabled && File.Exists(file));
        GUILayout.pressed = "结束记录 Profile";
        TestSetup.Frames(1);
        Assert.False(Profiler.enabled);
        Assert.Equal("", Profiler.logFile);
        File.Delete(file);
    }
}
