using FairyGUI;
using UnityEngine;

/// <summary>
/// Helpers on any FairyGUI object.
/// </summary>
public static class GObjectExtension
{
    /// <summary>Takes the object out of its parent, if it has one.</summary>
    public static void removeFromParent(this GObject obj, bool dispose)
    {
        if (obj.parent != null)
        {
            obj.parent.RemoveChild(obj, dispose);
        }
        else if (dispose)
        {
            obj.Dispose();
        }
    }

    /// <summary>The centre of the object in its own coordinates (half its size).</summary>
    public static Vector2 centerPoint(this GObject obj)
    {
        return new Vector2(obj.width / 2, obj.height / 2);
    }

    /// <summary>The object's rectangle in its parent's coordinates.</summary>
    public static Rect getArea(this GObject obj)
    {
        return new Rect(obj.x, obj.y, obj.width, obj.height);
    }
}
