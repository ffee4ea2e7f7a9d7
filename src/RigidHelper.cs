/*
 * Builds rotated rectangle outlines and writes them into a PolygonCollider2D as its first path,
 * along with the offset.
 */
using UnityEngine;

public static class RigidHelper
{
    public static void setPath(this PolygonCollider2D collider, float width, float height)
    {
        setPath(collider, width, height, Vector2.zero);
    }
    public static void setPath(this PolygonCollider2D collider, float width, float height, Vector2 offset, float radian = 0)
    {
        // Path index 0 is replaced. Any other paths on the collider are left as they are.
        collider.SetPath(0, getPoints(width, height, radian));
        collider.offset = offset;
    }

    public static Vector2[] getPoints(float width, float height, float radian = 0)
    {
        float cosangle = Mathf.Cos(radian);
        float sinangle = Mathf.Sin(radian);
        // width and height act as half extents. Width 1 and height 2 give corners from (-1,-2) to
        // (1,2), a 2 by 4 box, listed counter-clockwise.
        Vector2[] points = new Vector2[]
        {
            new Vector2(-width, -height),
            new Vector2(width, -height),
            new Vector2(width, height),
            new Vector2(-width, height)
        };
        for (int index = 0; index < points.Length; index++)
        {
            Vector2 item = points[index];
            // Rotation about the origin: at radian π/2, the corner (1,2) becomes (-2,1).
            float rotX = cosangle * item.x - sinangle * item.y;
            float rotY = sinangle * item.x + cosangle * item.y;
            points[index] = new Vector2(rotX, rotY);
        }
        return points;
    }
}
