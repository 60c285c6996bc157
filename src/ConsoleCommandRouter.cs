/*
 * Registers five named console commands with the shared ConsoleCommandsRepository at Start. Once
 * per scaled second, Update replays the strings in routineCommands through that same repository.
 * Each handler takes the command's space-separated arguments and returns a status string, either
 * OK or a parameter error.
 */
using UnityEngine;

public class ConsoleCommandRouter : MonoBehaviour
{
    private const string OK = "OK";
    private const string FAILED = "Failed";
    private const string EMPTY = "";

    /// <summary>
    /// Called before first frame
    /// </summary>
    void Start()
    {
        ConsoleCommandsRepository repository = ConsoleCommandsRepository.Instance;
        repository.RegisterCommand("Clear", this.Clear);
        repository.RegisterCommand("Slomo", this.Slomo);
        repository.RegisterCommand("ShowParticles", this.ShowParticles);
        repository.RegisterCommand("LoadLevel", this.LoadLevel);
        repository.RegisterCommand("UnloadUnusedAssets", this.UnloadUnusedAssets);
    }

    private void EmptyLog(string message)
    {
    }

    /// <summary>
    /// Splits on single spaces, so "Slomo 0.5" runs Slomo with ["0.5"], while "Slomo  0.5" yields
    /// an extra empty argument and fails the one-argument check; any output goes to EmptyLog and is
    /// dropped.
    /// </summary>
    private void CallConsoleCommand(string commandAndArgs)
    {
        string[] split = commandAndArgs.Split(' ');
        string command = split[0];
        string[] args = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(split, 1));
        ConsoleCommandsRepository.Instance.ExecuteCommand(command, args, this.EmptyLog);
    }

    float currentLoopTime = 0f;
    float routineLoopTime = 1f;

    public string[] routineCommands;

    private void Update()
    {
        // Time.deltaTime is scaled by Time.timeScale, so after "Slomo 0.5" the routine runs about
        // every two real seconds, and at a scale of 0 it never runs.
        currentLoopTime += Time.deltaTime;
        if (currentLoopTime > routineLoopTime)
        {
            // Resetting to zero discards the overshoot, so each period is slightly longer than one
            // second.
            currentLoopTime = 0f;

            foreach (string cmd in routineCommands)
            {
                CallConsoleCommand(cmd);
            }
        }
    }

    public string Clear(params string[] args)
    {
        ConsoleLog.Instance.log = string.Empty;
        return OK;
    }

    public string Slomo(params string[] args)
    {
        if (args.Length == 1)
        {
            // The text is parsed with the current culture; non-numeric text throws instead of
            // returning an error string.
            Time.timeScale = System.Convert.ToSingle(args[0]);
            return OK;
        }
        return "need 1 param";
    }

    public string ShowParticles(params string[] args)
    {
        if (args.Length == 1)
        {
            ParticleSystem[] particles = GameUtil.FindObjectsOfTypeAll<ParticleSystem>();
            foreach (ParticleSystem p in particles)
            {
                // Only the exact text "true" activates; any other value deactivates every particle
                // system's GameObject.
                p.gameObject.SetActive(args[0] == "true");
            }
            return OK;
        }
        return "need 1 param";
    }

    public string LoadLevel(params string[] args)
    {
        if (args.Length == 1)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(args[0]);
            return OK;
        }
        return "need 1 param";
    }

    public string UnloadUnusedAssets(params string[] args)
    {
        Resources.UnloadUnusedAssets();
        return OK;
    }
} // class ConsoleCommandRouter
