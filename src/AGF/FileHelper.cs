using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace AGF
{
    /// <summary>
    /// Objects kept as JSON files: public fields are written and read back; a missing or unreadable
    /// file loads as null.
    /// </summary>
    public static class FileHelper
    {
        static readonly JsonSerializerOptions ms_options = new JsonSerializerOptions { IncludeFields = true };

        public static T LoadObjectFromJson<T>(string path) where T : class
        {
            if (!File.Exists(path))
            {
                return null;
            }
            try
            {
                return JsonSerializer.Deserialize<T>(File.ReadAllText(path), ms_options);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning("LoadObjectFromJson " + path + ": " + e.Message);
                return null;
            }
        }

        public static void SaveObjectAsJson(object obj, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonSerializer.Serialize(obj, obj.GetType(), ms_options));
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
