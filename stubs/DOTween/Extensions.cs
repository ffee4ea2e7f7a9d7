// Stand-in for DOTween (DG.Tweening): the settings, sequence-building and control extension methods.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

        /// <summary>loops: -1 = forever (a nested tween plays once).</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { return s.AddTween(s.End, t); }
        public static Sequence Join(this Sequence s, Tween t) { return s.AddTween(s.LastStart, t); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.AddTween(atPosition, t); }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.AddCallback(s.End, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.AddCallback(atPosition, callback); }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.AddInterval(interval); return s; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (t.active && !t.isComplete) t.isPlaying = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { t.isPlaying = false; return t; }
        public static void Kill(this Tween t, bool complete = false) { t.DoKill(complete); }
        public static void Complete(this Tween t) { t.DoComplete(); }
        public static bool IsActive(this Tween t) { return t.active; }
        public static bool IsPlaying(this Tween t) { return t.active && t.isPlaying; }
        public static bool IsComplete(this Tween t) { return t.isComplete; }

        /// <summary>Seconds of one loop, or of all loops (infinity for endless loops).</summary>
        public static float Duration(this Tween t, bool includeLoops = true) { return includeLoops ? t.FullDuration : t.LoopDuration; }
    }
}
