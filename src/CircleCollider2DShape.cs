/*
 * Holds a circle's radius and offset as plain data. The default constructor gives radius 0 and a
 * zero offset, and the other constructors override these.
 */
using UnityEngine;

public class CircleCollider2DShape
{
    public float radius;
    public Vector2 offset = Vector2.zero;

    public CircleCollider2DShape()
    {
        radius = 0;
    }
    public CircleCollider2DShape(float radius) : this()
    {
        this.radius = radius;
    }
    public CircleCollider2DShape(float radius, Vector2 offset) : this()
    {
        this.radius = radius;
        this.offset = offset;
    }
}
