// Stand-in for the Bugly crash-reporting plugin: keeps the app id it is started with and, once the
// exception handler is on, records every exception the engine logs in `reports` (nothing is uploaded).
using System.Collections.Generic;
using UnityEngine;

public static class BuglyAgent
{
    public static string appId;
    public static List<string> reports = new List<string>();
    static bool handlerOn;

    public static void InitWithAppId(string id)
    {
        appId = id;
        Debug.Log("Bugly stand-in: app id " + id);
    }

    public static void EnableExceptionHandler()
    {
        if (handlerOn) return;
        handlerOn = true;
        Debug.logged += delegate (string kind, string text)
        {
            if (kind == "Exception") reports.Add(text);
        };
    }
}
