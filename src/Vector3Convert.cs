using UnityEngine;

public static class Vector3Convert
{
    /// <summary>
    /// The direction of a vector in the x-y plane, in radians (0 along +x, counter-clockwise).
    /// </summary>
    public static float radian(Vector3 v)
    {
        return Mathf.Atan2(v.y, v.x);
    }

    /// <summary>
    /// The angle in radians, from 0 to π, between the direction (x, y) and the direction from center to target.
    /// </summary>
    public static float radian(Vector3 center, float x, float y, Vector3 target)
    {
        float dx = target.x - center.x;
        float dy = target.y - center.y;
        float length = Mathf.Sqrt(dx * dx + dy * dy) * Mathf.Sqrt(x * x + y * y);
        if (length <= 0)
        {
            return 0;
        }
        return Mathf.Acos(Mathf.Clamp((dx * x + dy * y) / length, -1f, 1f));
    }
}
