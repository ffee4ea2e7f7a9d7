// Stand-in for DOTween (DG.Tweening): the DOTween entry point, delegates, enums and the hidden object whose Update
// advances every live tween with the frame loop (as the real library does). Draws nothing.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public enum LoopType { Restart, Yoyo }

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }

    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        static readonly List<Tween> live = new List<Tween>();
        static DOTweenComponent runner;

        class Settings : IDOTweenInit
        {
            public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }
        }

        /// <summary>
        /// All the arguments are ignored here, and SetCapacity does nothing.
        /// </summary>
        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            EnsureRunner();
            return new Settings();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(getter, setter, endValue, duration, (a, b, k) => a + (b - a) * k));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new ValueTweener<Vector2>(getter, setter, endValue, duration,
                (a, b, k) => new Vector2(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k)));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        /// <summary>Kills the running tweens (not those nested in a sequence) whose target or id is targetOrId.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (Tween t in live.ToArray())
            {
                if (t.active && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))) { t.DoKill(complete); n++; }
            }
            return n;
        }

        static T Add<T>(T t) where T : Tween
        {
            EnsureRunner();
            live.Add(t);
            return t;
        }

        internal static void Remove(Tween t) { live.Remove(t); }

        static void EnsureRunner()
        {
            if (runner != null) return;
            GameObject go = new GameObject("[DOTween]");
            UnityEngine.Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<DOTweenComponent>();
        }

        /// <summary>
        /// Every live tween is stepped in this one Update. The library also has late and fixed
        /// update types, which this stub lacks.
        /// </summary>
        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in live.ToArray())
            {
                if (!t.active || !t.isPlaying) continue;
                try { t.Step(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime); }
                catch (Exception e) { Debug.LogException(e); t.DoKill(false); }
            }
        }

        internal static float Evaluate(Ease ease, float k)
        {
            const float H = MathF.PI / 2f;
            // Unset is resolved to defaultEaseType each time a tween is evaluated, not when it is
            // made as in the library. Changing that field therefore also changes tweens already
            // made.
            switch (ease == Ease.Unset ? defaultEaseType : ease)
            {
                case Ease.InSine: return 1f - MathF.Cos(k * H);
                case Ease.OutSine: return MathF.Sin(k * H);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * k) - 1f) / 2f;
                case Ease.InQuad: return k * k;
                case Ease.OutQuad: return k * (2f - k);
                case Ease.InOutQuad: return k < 0.5f ? 2f * k * k : -1f + (4f - 2f * k) * k;
                case Ease.InCubic: return k * k * k;
                case Ease.OutCubic: { float m = k - 1f; return m * m * m + 1f; }
                case Ease.InOutCubic: return k < 0.5f ? 4f * k * k * k : (k - 1f) * (2f * k - 2f) * (2f * k - 2f) + 1f;
                default: return k;
            }
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>The hidden DontDestroyOnLoad object's behaviour: advances all live tweens each frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
