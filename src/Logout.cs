using UnityEngine;

/// <summary>
/// The game's log front: plain messages and formatted errors to the engine log.
/// </summary>
public static class Logout
{
	public static void Log(string msg)
	{
		Debug.Log(msg);
	}

	public static void LogErrorFormat(string format, params object[] args)
	{
		Debug.LogErrorFormat(format, args);
	}
}
