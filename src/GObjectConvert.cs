/*
 * Extension methods that build DOTween tweeners moving a FairyGUI object's scale, alpha, position
 * or y from its current value to a target over a duration. The getter and setter read and write
 * the live property on each update. SetTarget(obj) ties the tween to the object, so it can be
 * looked up or killed by that object.
 */
using DG.Tweening;
using FairyGUI;
using UnityEngine;

// Cocos-style "to" actions on FairyGUI objects: DOTween tweens over the object's properties, targeting the object.
public static class GObjectConvert
{
    public static Tweener scaleTo(this GObject obj, Vector2 scale, float duration)
    {
        return DOTween.To(() => obj.scale, v => obj.scale = v, scale, duration).SetTarget(obj);
    }

    public static Tweener fadeTo(this GObject obj, float alpha, float duration)
    {
        return DOTween.To(() => obj.alpha, v => obj.alpha = v, alpha, duration).SetTarget(obj);
    }

    public static Tweener moveTo(this GObject obj, Vector2 xy, float duration)
    {
        return DOTween.To(() => obj.xy, v => obj.xy = v, xy, duration).SetTarget(obj);
    }

    public static Tweener moveYTo(this GObject obj, float y, float duration)
    {
        return DOTween.To(() => obj.y, v => obj.y = v, y, duration).SetTarget(obj);
    }
}
