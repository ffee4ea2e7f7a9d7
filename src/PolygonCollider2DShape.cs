/*
 * Stores a rectangle as four corner points plus an offset, built through RigidHelper.getPoints.
 * The parameterless constructor leaves points null until setShape is called.
 */
using UnityEngine;

public class PolygonCollider2DShape
{
    public Vector2 offset = Vector2.zero;
    public Vector2[] points = null;

    public PolygonCollider2DShape()
    {

    }
    public PolygonCollider2DShape(float width, float height):this()
    {
        setShape(width, height, Vector2.zero);
    }
    public PolygonCollider2DShape(float width, float height, Vector2 offset) : this()
    {
        setShape(width, height, offset);
    }
    public PolygonCollider2DShape(float width, float height, Vector2 offset, float radian) : this()
    {
        setShape(width, height, offset, radian);
    }

    public void setShape(float width, float height, Vector2 offset, float radian = 0)
    {
        // width and height are passed through unchanged, so the rectangle spans twice each value.
        // radian rotates the corners about the origin before the offset applies.
        points = RigidHelper.getPoints(width, height, radian);
        this.offset = offset;
    }
}
