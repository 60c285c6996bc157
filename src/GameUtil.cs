using System;
using System.Collections.Generic;
using System.IO;
using RenteVik;
using SimpleJson;
using UnityEngine;

/// <summary>
/// Small shared helpers: UTC time, platform ids, JSON files and objects, and object lookups.
/// </summary>
public static class GameUtil
{
    static readonly DateTime ms_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>Seconds since 1970-01-01 UTC.</summary>
    public static double GetUtcTime()
    {
        return GetTo1970UtcSeconds(DateTime.UtcNow);
    }

    public static double GetTo1970UtcSeconds(DateTime utc)
    {
        return (utc.ToUniversalTime() - ms_epoch).TotalSeconds;
    }

    /// <summary>Unix seconds of the start of the next UTC day, when daily rewards reset.</summary>
    public static double GetNextDayUtcTime()
    {
        return GetTo1970UtcSeconds(DateTime.UtcNow.Date.AddDays(1));
    }

    /// <summary>The local clock's offset from UTC, in whole hours.</summary>
    public static int GetUtcHourOffset()
    {
        return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
    }

    /// <summary>A server time stamp in milliseconds since 1970 as a UTC date.</summary>
    public static DateTime ServerUtcTimeStampToUtcDateTime(long utcTimestamp)
    {
        return ms_epoch.AddMilliseconds(utcTimestamp);
    }

    public static int GetPlatform()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Platform.IOS;
        }
        if (Application.platform == RuntimePlatform.Android)
        {
            return Platform.Android;
        }
        return Platform.PC;
    }

    public static string GetPlatformIndex()
    {
        return GetPlatform().ToString();
    }

    public static string GenerateGuid()
    {
        return Guid.NewGuid().ToString("N");
    }

    /// <summary>True when both hold the same elements, each as often, in any order.</summary>
    public static bool UnorderedEqual<T>(ICollection<T> a, ICollection<T> b)
    {
        if (a.Count != b.Count)
        {
            return false;
        }
        Dictionary<T, int> counts = new Dictionary<T, int>();
        foreach (T item in a)
        {
            int c;
            counts.TryGetValue(item, out c);
            counts[item] = c + 1;
        }
        foreach (T item in b)
        {
            int c;
            if (!counts.TryGetValue(item, out c) || c == 0)
            {
                return false;
            }
            counts[item] = c - 1;
        }
        return true;
    }

    /// <summary>Copies every key of source into target, overwriting those target has.</summary>
    public static void MergeJsonObject(JsonObject target, JsonObject source)
    {
        foreach (KeyValuePair<string, object> pair in source)
        {
            target[pair.Key] = pair.Value;
        }
    }

    public static JsonObject GetJsonFromFile(string path)
    {
        return (JsonObject)SimpleJson.SimpleJson.DeserializeObject(File.ReadAllText(path));
    }

    /// <summary>Every object of the type in the scenes, inactive ones included.</summary>
    public static T[] FindObjectsOfTypeAll<T>() where T : UnityEngine.Object
    {
        return Resources.FindObjectsOfTypeAll<T>();
    }

    /// <summary>Turns every UI canvas's pointer input off (true) or on again.</summary>
    public static void BlockAllUICanvas(bool bBlock)
    {
        foreach (UnityEngine.UI.GraphicRaycaster raycaster in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.GraphicRaycaster>())
        {
            raycaster.enabled = !bBlock;
        }
    }

    /// <summary>A triangle's index, section and inner angles in degrees.</summary>
    public static string GetTriangleDebugInfo(PolyMeshGenerator.Triangle t)
    {
        float[] angles = new float[3];
        for (int i = 0; i < 3; i++)
        {
            Vector3 a = t.verticePos[(i + 1) % 3] - t.verticePos[i], b = t.verticePos[(i + 2) % 3] - t.verticePos[i];
            angles[i] = Vector3.Angle(a, b);
        }
        return string.Format("index:{0} section:{1} angles:{2:F1},{3:F1},{4:F1}", t.index, t.SectionID, angles[0], angles[1], angles[2]);
    }

    /// <summary>Draws the canvas through the given camera (screen space, camera).</summary>
    public static void setCanvasMode(GameObject canvas, Camera cam)
    {
        Canvas c = canvas.GetComponent<Canvas>();
        c.renderMode = RenderMode.ScreenSpaceCamera;
        c.worldCamera = cam;
    }
}
