// Stand-in for the SimpleJson library (namespace SimpleJson): JsonObject and JsonArray trees, parsed and
// written as JSON text through Newtonsoft.Json. Integers come back as long, other numbers as double.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public class JsonArray : List<object>
    {
        public override string ToString() { return SimpleJson.SerializeObject(this); }
    }

    public static class SimpleJson
    {
        public static string SerializeObject(object json) { return JsonConvert.SerializeObject(json); }

        public static object DeserializeObject(string json)
        {
            JsonReader reader = new JsonTextReader(new System.IO.StringReader(json));
            reader.DateParseHandling = DateParseHandling.None;
            // Malformed text throws Newtonsoft's JsonReaderException here; SimpleJson throws
            // SerializationException.
            return Convert(JToken.ReadFrom(reader));
        }

        public static T DeserializeObject<T>(string json)
        {
            object tree = DeserializeObject(json);
            if (tree is T) return (T)tree;
            return JsonConvert.DeserializeObject<T>(json);
        }

        static object Convert(JToken t)
        {
            switch (t.Type)
            {
                case JTokenType.Object:
                    JsonObject o = new JsonObject();
                    foreach (JProperty p in ((JObject)t).Properties()) o[p.Name] = Convert(p.Value);
                    return o;
                case JTokenType.Array:
                    JsonArray a = new JsonArray();
                    foreach (JToken i in (JArray)t) a.Add(Convert(i));
                    return a;
                case JTokenType.Integer: return System.Convert.ToInt64(((JValue)t).Value);
                case JTokenType.Float: return System.Convert.ToDouble(((JValue)t).Value);
                case JTokenType.Null: return null;
                default: return ((JValue)t).Value;
            }
        }
    }
}
