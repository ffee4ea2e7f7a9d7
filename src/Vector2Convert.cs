using UnityEngine;

public static class Vector2Convert
{
    /// <summary>
    /// The direction from one point to another, in radians (0 along +x, counter-clockwise).
    /// </summary>
    public static float radian(Vector2 from, Vector2 to)
    {
        return Mathf.Atan2(to.y - from.y, to.x - from.x);
    }
}
