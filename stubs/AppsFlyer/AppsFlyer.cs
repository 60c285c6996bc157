// Stand-in for the AppsFlyer Unity plugin (attribution analytics): keeps the settings it is given and
// records each tracked event with a copy of its values in `trackedEvents`; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static string devKey;
    public static string customerUserID;
    public static string appID;
    public static string callbackObject;
    public static bool collectIMEI = true;
    public static bool collectAndroidID = true;
    public static List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void setAppsFlyerKey(string key) { devKey = key; }
    public static void setCustomerUserID(string id) { customerUserID = id; }
    public static void init(string key, string callbackObjectName) { devKey = key; callbackObject = callbackObjectName; }
    public static void setAppID(string id) { appID = id; }
    public static void setCollectIMEI(bool collect) { collectIMEI = collect; }
    public static void setCollectAndroidID(bool collect) { collectAndroidID = collect; }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("AppsFlyer stand-in: " + eventName + " " + string.Join(",", eventValues));
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(eventValues)));
    }
}
