using DG.Tweening;
using FairyGUI;

// Cocos-style actions on FairyGUI objects: DOTween sequences whose target is the object, so stopAllActions can
// find and stop them.
public static class FairyGUIAction
{
    // ignoreTimeScale: the sequence keeps running while the game is paused (Time.timeScale = 0).
    public static Sequence createSequence(this GObject target, bool ignoreTimeScale = false)
    {
        return DOTween.Sequence().SetTarget(target).SetUpdate(ignoreTimeScale);
    }

    public static Sequence runDelayAction(this GObject target, float delay, TweenCallback callback)
    {
        return target.createSequence().AppendInterval(delay).AppendCallback(callback);
    }

    public static void stopAllActions(this GObject target, bool complete)
    {
        DOTween.Kill(target, complete);
    }
}
