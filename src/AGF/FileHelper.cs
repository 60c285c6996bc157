using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AGF
{
    /// <summary>
    /// Objects kept as JSON files through JsonUtility: public and [SerializeField] fields are written
    /// and read back; a missing or unreadable file loads as null.
    /// </summary>
    public static class FileHelper
    {
        public static T LoadObjectFromJson<T>(string path) where T : class
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                return JsonUtility.FromJson<T>(File.ReadAllText(path));
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("LoadObjectFromJson " + path + ": " + e.Message);
                return null;
            }
        }

        public static void SaveObjectAsJson(object obj, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonUtility.ToJson(obj));
        }

        public static void SaveJsonAsTxt<T>(List<T> list, string path)
        {
            SaveObjectAsJson(list, path);
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
