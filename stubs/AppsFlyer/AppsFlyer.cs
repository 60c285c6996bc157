// Stand-in for the AppsFlyer Unity plugin (attribution analytics): its settings have nothing to act on;
// it records each tracked event with a copy of its values in `trackedEvents`; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public static void setAppsFlyerKey(string key) { }
    public static void setCustomerUserID(string id) { }
    public static void init(string key, string callbackObjectName) { }
    public static void setAppID(string id) { }
    public static void setCollectIMEI(bool collect) { }
    public static void setCollectAndroidID(bool collect) { }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        Debug.Log("AppsFlyer stand-in: " + eventName + " " + string.Join(",", eventValues));
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, new Dictionary<string, string>(eventValues)));
    }
}
