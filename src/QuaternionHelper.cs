/*
 * Quaternion helpers: one builds a rotation from an axis and an angle in radians, and the other
 * recovers the unit rotation axis from a quaternion.
 */
using System;
using UnityEngine;

public static class QuaternionHelper
{
	 /// <summary>
    /// Rotates a quaternion about a specified axis.
    /// </summary>
    /// <param name="axis">The axis to rotate about.</param>
    /// <param name="angle">The angle to rotate by.</param>
    /// <param name="result">When the method completes, contains the described quaternion.</param>
    public static void RotationAxis(ref Vector3 axis, float angle, out Quaternion result)
    {
        Vector3 normal;

        // The axis is normalized so the result is a unit quaternion for any nonzero axis length.
        normal = axis.normalized;

        float half;

        half = angle * 0.5f;
        float sin = (float)Math.Sin(half);
        float cos = (float)Math.Cos(half);

        result.x = normal.x * sin;
        result.y = normal.y * sin;
        result.z = normal.z * sin;
        result.w = cos;
    }

    public static Vector3 Axis(this Quaternion value) {
        // For a unit quaternion this factor is sin(angle/2), e.g. 90° about Y gives w ≈ 0.7071,
        // factor ≈ 0.7071 and an axis of (0, 1, 0); near zero the rotation is almost identity, so
        // Vector3.right is returned.
        float factor = Mathf.Sqrt(1 - value.w * value.w);
        if (factor < 0.00001f)
            return Vector3.right;
        else
            return new Vector3(value.x / factor, value.y / factor, value.z / factor);
    }
}
