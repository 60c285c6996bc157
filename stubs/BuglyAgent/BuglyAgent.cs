// Stand-in for the Bugly crash-reporting plugin: logs the app id it is started with; nothing is
// reported or uploaded.
using UnityEngine;

public static class BuglyAgent
{
    public static void InitWithAppId(string id)
    {
        Debug.Log("Bugly stand-in: app id " + id);
    }

    public static void EnableExceptionHandler()
    {
    }
}
