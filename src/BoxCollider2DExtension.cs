/*
 * Uses half of the box's larger side as its radius, e.g. size (4, 2) gives 2.
 */
using UnityEngine;

public static class BoxCollider2DExtension
{
    public static float GetRadius(this BoxCollider2D item) {
        return Mathf.Max(item.size.x, item.size.y) / 2f;
    }
}
