/*
 * 2D vector helpers: rotation counterclockwise by a number of degrees, and the signed angle
 * between two vectors.
 */
using UnityEngine;

public static class Vector2Extension
{
    public static Vector2 Rotate(this Vector2 v, float degress) {
        float radian = degress * Mathf.Deg2Rad;
        float sin = Mathf.Sin(radian);
        float cos = Mathf.Cos(radian);
        // Standard 2D rotation matrix, e.g. (1, 0) rotated by 90 gives (0, 1).
        return new Vector2( cos * v.x - sin * v.y,  sin * v.x + cos * v.y);
    }

    public static float AngleTo(this Vector2 from, Vector2 to) {
        var dot = from.x * to.x + from.y * to.y;
        var cross = from.x * to.y - from.y * to.x;
        // atan2(cross, dot) gives a signed angle in degrees, positive counterclockwise, e.g. from
        // (1, 0) to (0, 1) gives 90 and the reverse gives -90.
        return Mathf.Atan2(cross, dot) * Mathf.Rad2Deg;
    }
}
