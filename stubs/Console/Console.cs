// Stand-in for the in-game console package (ConsoleCommandsRepository, ConsoleLog): keeps the registered
// commands, runs one by name with its arguments and hands its answer to the caller's log; ConsoleLog keeps
// what the console shows: the typed commands and every Debug message.
using System;
using System.Collections.Generic;

public delegate string ConsoleCommandCallback(params string[] args);

public class ConsoleLog
{
    static ConsoleLog s_instance = new ConsoleLog();
    public static ConsoleLog Instance { get { return s_instance; } }

    public string log = string.Empty;

    ConsoleLog()
    {
        UnityEngine.Debug.logged += delegate (string kind, string text) { log += text + "\n"; };
    }
}

public class ConsoleCommandsRepository
{
    static ConsoleCommandsRepository s_instance = new ConsoleCommandsRepository();
    public static ConsoleCommandsRepository Instance { get { return s_instance; } }

    Dictionary<string, ConsoleCommandCallback> m_commands = new Dictionary<string, ConsoleCommandCallback>();
    HashSet<string> m_quiet = new HashSet<string>();

    public void RegisterCommand(string command, ConsoleCommandCallback callback)
    {
        m_commands[command] = callback;
        m_quiet.Remove(command);
    }

    // The game's own commands; those registered with echo false are not echoed into ConsoleLog.
    public void RegisterLocalGameCommand(string command, ConsoleCommandCallback callback, bool echo = true)
    {
        RegisterCommand(command, callback);
        if (!echo) m_quiet.Add(command);
    }

    public void ExecuteCommand(string command, string[] args, Action<string> log)
    {
        if (!m_quiet.Contains(command))
            ConsoleLog.Instance.log += "> " + command + " " + string.Join(" ", args) + "\n";
        ConsoleCommandCallback callback;
        string answer = m_commands.TryGetValue(command, out callback) ? callback(args) : "Command " + command + " not found";
        if (log != null) log(answer);
    }
}
