// Stand-in for the native PriviFen SDK under PriviFenSDKUtils: analytics reports, ads (videos, open
// and insert screens), cross-promotion cards, cloud config, local notifications and the native
// loading view. Every call is logged and every report, with its data, recorded in `reports`.
// No ad service answers here: no ad, video or card is ever ready or shown, the cloud config holds no
// value, there is no device id, and a scheduled notification is never delivered.
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine;

public static class PriviFenNative
{
    public static List<KeyValuePair<string, Dictionary<string, object>>> reports = new List<KeyValuePair<string, Dictionary<string, object>>>();

    public static void Call(string method, params object[] args)
    {
        Debug.Log("PriviFen stand-in: " + method + "(" + string.Join(", ", args) + ")");
    }

    public static void Report(string eventId, Dictionary<string, object> data)
    {
        Call("report", eventId);
        reports.Add(new KeyValuePair<string, Dictionary<string, object>>(eventId, new Dictionary<string, object>(data)));
    }

    // Whether an ad or card of this kind is ready: none ever is.
    public static bool IsReady(string kind) { Call("isReady", kind); return false; }

    // Shows an ad of this kind: nothing is ready, so nothing is shown.
    public static bool Show(string kind) { Call("show", kind); return false; }

    // Card data and cloud-config values: none.
    public static string GetData(string key) { Call("getData", key); return null; }

    public static string GetDeviceId() { return ""; }

    public static int GetNetworkStatus() { return NetworkInterface.GetIsNetworkAvailable() ? 1 : 0; }
}
