/*
 * Uses the distance of the farthest polygon point from the collider's local origin as its radius;
 * a polygon with no points gives 0.
 */
using UnityEngine;

public static class PolygonCollider2DExtension
{
    public static float GetRadius(this PolygonCollider2D item) {
        float maxLen = 0;
        for (int i = 0; i < item.points.Length; i++) {
            float curLen = item.points[i].magnitude;
            if (maxLen < curLen) {
                maxLen = curLen;
            }
        }
        return maxLen;
    }
}
