/*
 * Picks the radius for a collider by its runtime type: circles report their own radius, while
 * polygons and boxes use their extension helpers. Any other collider type logs an error and
 * returns 1.
 */
using UnityEngine;

public static class Collider2DExtension {
    public static float GetRadius(this Collider2D item) {
        if (item is CircleCollider2D) {
            return (item as CircleCollider2D).radius;
        } else if (item is PolygonCollider2D) {
            return (item as PolygonCollider2D).GetRadius();
        } else if (item is BoxCollider2D) {
            return (item as BoxCollider2D).GetRadius();
        }
        Debug.LogError("Don't support GetRadius type:" + item.GetType());
        return 1;
    }
}
