// Stand-in for the Unity engine: Application (paths the host sets), Time (advanced by EngineHost.Tick),
// Debug (to the console), Resources (files under Application.dataPath/Resources and objects the host
// registers), JsonUtility (public and [SerializeField] fields) and the attributes the game uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        Arabic, Chinese, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian,
        Spanish, Thai, Turkish, ChineseSimplified, ChineseTraditional
    }

    public static partial class Application
    {
        public static string dataPath = Path.GetFullPath("Assets");
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", "Game");
        // The game's own cache, as Unity keeps one per app.
        public static string temporaryCachePath { get { return Directory.CreateDirectory(Path.Combine(persistentDataPath, "Cache")).FullName; } }
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string version = "1.0.0";
        public static string identifier = "com.game.polygon";
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }
    }

    public static partial class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }

    public static partial class Debug
    {
        public static event Action<string, string> logged;

        static void Write(string kind, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(kind == "Log" ? text : kind + ": " + text);
            if (logged != null) logged(kind, text);
        }
        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception e) { Write("Exception", e); }
        public static void LogFormat(string format, params object[] args) { Write("Log", string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("Warning", string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error", string.Format(format, args)); }
        // Lines are drawn by a renderer; there is none here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static partial class Resources
    {
        static Dictionary<string, Object> s_registered = new Dictionary<string, Object>();
        static readonly string[] s_textExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv", ".lua" };

        // Host side: what a build would bake into the Resources folder as a prefab is made in code. A
        // registered GameObject is an asset from then on: out of the scene, only its copies live there.
        public static void Register(string path, Object obj)
        {
            s_registered[path] = obj;
            GameObject go = obj as GameObject;
            if (go != null) go.MakeAsset();
        }

        // Every loaded object of the type, inactive scene objects included.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Object.Find<T>(true); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        /// <summary>
        /// Untyped Load(path) asks for Object, which is no ScriptableObject type, so a .json asset
        /// is never found that way and the call falls through to .mat or text files; Unity's
        /// untyped Load returns any asset at the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o;
            if (s_registered.TryGetValue(path, out o) && o && systemTypeInstance.IsInstanceOfType(o)) return o;
            string file = Path.Combine(Application.dataPath, "Resources", path);
            // Each call builds a new ScriptableObject, and below a new Material or TextAsset, so
            // two loads of one path give distinct objects; Unity returns the same asset instance.
            if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract && File.Exists(file + ".json"))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(systemTypeInstance);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file + ".json"), so);
                so.name = Path.GetFileName(path);
                return so;
            }
            // A material is a blank placeholder file: nothing is drawn, so only its name matters.
            if (systemTypeInstance.IsAssignableFrom(typeof(Material)) && File.Exists(file + ".mat"))
            {
                Material m = new Material(Shader.Find("Standard"));
                m.name = Path.GetFileName(path);
                return m;
            }
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string ext in s_textExtensions)
                {
                    if (!File.Exists(file + ext)) continue;
                    // A .bytes file is decoded as UTF-8 text, so bytes that are not valid UTF-8
                    // are replaced; Unity keeps a .bytes file's raw bytes.
                    TextAsset t = new TextAsset(System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(file + ext)));
                    t.name = Path.GetFileName(path);
                    return t;
                }
            }
            return null;
        }
    }

    public static partial class JsonUtility
    {
        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                List<MemberInfo> res = new List<MemberInfo>();
                for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsNotSerialized) continue;
                        // Only visibility and SerializeField decide here; Unity also leaves out
                        // fields whose class type lacks [Serializable] and fields holding
                        // dictionaries, which Newtonsoft writes.
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) res.Add(f);
                    }
                }
                return res;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings s_settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_settings);
        }
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            return JsonConvert.DeserializeObject(json, type, s_settings);
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, s_settings);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class PropertyAttribute : Attribute { }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        /// <summary>
        /// Only the one-type form; Unity also has constructors for two or three types, filling
        /// m_Type1 and m_Type2.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
