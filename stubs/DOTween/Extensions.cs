// Stand-in for DOTween (DG.Tweening): the settings, sequence-building and control extension methods.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

        /// <summary>loops: -1 = forever (a nested tween plays once).</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            // Real DOTween also turns any count below -1 into -1 (endless) and returns inactive or
            // locked tweens untouched; here every other count is stored as given.
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { return s.AddTween(s.End, t); }
        public static Sequence Join(this Sequence s, Tween t) { return s.AddTween(s.LastStart, t); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.AddCallback(s.End, callback); }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.AddInterval(interval); return s; }
    }

    public static class TweenExtensions
    {
        /// <summary>Seconds of one loop, or of all loops (infinity for endless loops).</summary>
        public static float Duration(this Tween t, bool includeLoops = true) { return includeLoops ? t.FullDuration : t.LoopDuration; }
    }
}
