/*
 * Converts between Vector2 and its JSON forms. Reading takes "x" and "y" from a JsonObject.
 * Writing produces formatted text or helper objects carrying only x and y, so the z of a Vector3
 * is always dropped.
 */
using UnityEngine;
using System;
using SimpleJson;

class Vector2JsonHelper
{
    public Vector2JsonHelper(float x, float y) {
        this.x = x;
        this.y = y;
    }

    public Vector2JsonHelper(Vector2 v) {
        this.x = v.x;
        this.y = v.y;
    }

    public float x { get; set; }
    public float y{ get; set; }

    public static Vector2 FromJson(JsonObject root)
    {
        // Convert.ToSingle accepts any numeric JSON value, e.g. the integer 3 becomes 3f.
        float x = Convert.ToSingle(root["x"]);
        float y = Convert.ToSingle(root["y"]);
        return new Vector2(x,y);
    }

    public static string Vec3ToJson(Vector3 vec3) {
        // Two decimals, e.g. (1.234, 5, 9) gives "1.23, 5.00".
        return string.Format("{0:F2}, {1:F2}", vec3.x, vec3.y);
    }

    public static JsonArray Vec3ArrayToJson(Vector3[] vec3s) {
        JsonArray ja = new JsonArray();
        AppendVec3ArrayToJsonArray(ja, vec3s);
        return ja;
    }

    public static void AppendVec3ArrayToJsonArray(JsonArray ja, Vector3[] vec3s) {
        for (int i = 0; i < vec3s.Length; i++) {
            // Each point becomes a helper object whose x and y properties the JSON serializer
            // writes out.
            ja.Add(new Vector2JsonHelper(vec3s[i].x, vec3s[i].y));
        }
    }
}
