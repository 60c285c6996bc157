/*
 * Loads a table of group ids and their sort indexes from a JSON file under the Unity data path and
 * answers sort-index lookups by id. The single shared instance is built on first access of
 * Instance, which is when the file is read. Each top-level key becomes an id, and that key's
 * object supplies sortIndex. Lookups scan the stored pairs in order, and an unknown id logs an
 * error and yields 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SimpleJson;
using UnityEngine;

public class ArtbookGroupSortHelper
{
    public static ArtbookGroupSortHelper Instance
    {
        get
        {
            if (ArtbookGroupSortHelper.instance == null)
            {
                ArtbookGroupSortHelper.instance = new ArtbookGroupSortHelper();
            }
            return ArtbookGroupSortHelper.instance;
        }
    }

    private ArtbookGroupSortHelper()
    {
        string filePath = Application.dataPath + "/Content/Data/Json/ArtBookGroupSort.json";
        // If the file is absent, infos stays empty, so every later lookup logs an error and
        // returns 0.
        if (!File.Exists(filePath))
        {
            Debug.LogError("ArtBookGroupSort.json is not exist!!");
            return;
        }
        this.ParseData(GameUtil.GetJsonFromFile(filePath));
    }

    private void ParseData(JsonObject root)
    {
        foreach (string key in root.Keys)
        {
            // Values that are not JSON objects are skipped, while a key that is not numeric makes
            // Convert.ToInt32 throw.
            JsonObject jsonObject = root[key] as JsonObject;
            if (jsonObject != null)
            {
                ArtbookGroupSortHelper.SortInfo sortInfo = new ArtbookGroupSortHelper.SortInfo();
                sortInfo.id = Convert.ToInt32(key);
                sortInfo.sortIndex = Convert.ToInt32(jsonObject["sortIndex"]);
                this.infos.Add(sortInfo);
            }
        }
    }

    public int GetSortIndexById(int id)
    {
        foreach (ArtbookGroupSortHelper.SortInfo sortInfo in this.infos)
        {
            if (sortInfo.id == id)
            {
                return sortInfo.sortIndex;
            }
        }
        // Callers cannot tell a missing id from a real sortIndex of 0.
        Debug.LogError("Could not find sortindex for id:" + id);
        return 0;
    }

    private static ArtbookGroupSortHelper instance = null;

    private List<ArtbookGroupSortHelper.SortInfo> infos = new List<ArtbookGroupSortHelper.SortInfo>();

    private class SortInfo
    {
        public int id;

        public int sortIndex;
    }
}
