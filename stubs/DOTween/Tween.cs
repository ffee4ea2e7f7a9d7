// Stand-in for DOTween (DG.Tweening): Tween, Tweener and Sequence. A tween runs on the real clock through the
// frame loop; a sequence is a timeline of nested tweens, intervals and callbacks fired in order as it passes them.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target;
        public object id;
        internal bool active = true, isPlaying = true, isComplete, isIndependentUpdate, inSequence;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal float delay, delayDone, loopPos;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease ease = Ease.Unset;
        internal TweenCallback onComplete, onUpdate, onKill, onStepComplete;
        bool freshLoop = true;

        internal abstract float LoopDuration { get; }

        /// <summary>Shows the loop at position `to`, coming from `from`; `inclusive` = a callback at `from` still fires.</summary>
        internal abstract void Render(float from, float to, bool inclusive);

        /// <summary>Puts what this tween changed back to its start values (a loop restart).</summary>
        internal abstract void Rewind();

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : LoopDuration * loops; } }

        internal static void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal void Step(float dt)
        {
            if (delayDone < delay)
            {
                delayDone += dt;
                if (delayDone < delay) return;
                dt = delayDone - delay;
                delayDone = delay;
            }
            bool done = Advance(dt);
            if (!active) return;
            Call(onUpdate);
            if (done) Finish();
        }

        /// <summary>Moves dt along the loops; true once the last loop has ended.</summary>
        bool Advance(float dt)
        {
            float dur = LoopDuration;
            while (true)
            {
                float to = loopPos + dt;
                bool loopEnd = to >= dur;
                if (loopEnd) to = dur;
                RenderLoop(loopPos, to);
                dt -= to - loopPos;
                loopPos = to;
                if (!loopEnd || !active) return false;
                completedLoops++;
                Call(onStepComplete);
                if (!active) return false;
                if (loops >= 0 && completedLoops >= loops) return true;
                loopPos = 0f;
                freshLoop = true;
                if (loopType == LoopType.Restart) Rewind();
                if (dur <= 0f) return false;
            }
        }

        void RenderLoop(float from, float to)
        {
            bool inclusive = freshLoop;
            freshLoop = false;
            float dur = LoopDuration;
            if (loopType == LoopType.Yoyo && completedLoops % 2 == 1) Render(dur - from, dur - to, inclusive);
            else Render(from, to, inclusive);
        }

        void Finish()
        {
            isComplete = true;
            isPlaying = false;
            Call(onComplete);
            if (autoKill) DoKill(false);
        }

        internal void DoComplete()
        {
            if (!active || isComplete || inSequence) return;
            delayDone = delay;
            if (loops < 0) RenderLoop(loopPos, LoopDuration);
            else Advance(float.PositiveInfinity);
            if (active) Finish();
        }

        internal void DoKill(bool complete)
        {
            if (!active) return;
            if (complete) DoComplete();
            if (!active) return;
            active = false;
            isPlaying = false;
            DOTween.Remove(this);
            Call(onKill);
        }
    }

    public abstract class Tweener : Tween
    {
    }

    sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly T endValue;
        readonly float duration;
        T startValue;
        bool started;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
        }

        internal override float LoopDuration { get { return duration; } }

        internal override void Render(float from, float to, bool inclusive)
        {
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            float k = duration <= 0f ? 1f : Math.Clamp(to / duration, 0f, 1f);
            setter(lerp(startValue, endValue, DOTween.Evaluate(ease, k)));
        }

        internal override void Rewind()
        {
            if (started) setter(startValue);
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float at;
            public Tween tween;
            public TweenCallback callback;
        }

        readonly List<Item> items = new List<Item>();
        float duration, lastStart;

        internal Sequence() { }

        internal override float LoopDuration { get { return duration; } }

        internal Sequence AddTween(float at, Tween t)
        {
            if (t == null || t.inSequence || !t.active) return this;
            t.inSequence = true;
            DOTween.Remove(t);
            if (t.loops < 0) t.loops = 1;
            items.Add(new Item { at = at, tween = t });
            lastStart = at;
            duration = Math.Max(duration, at + t.delay + t.FullDuration);
            return this;
        }

        internal Sequence AddCallback(float at, TweenCallback callback)
        {
            items.Add(new Item { at = at, callback = callback });
            lastStart = at;
            duration = Math.Max(duration, at);
            return this;
        }

        internal float End { get { return duration; } }
        internal float LastStart { get { return lastStart; } }

        internal void AddInterval(float interval)
        {
            lastStart = duration;
            duration += interval;
        }

        internal override void Render(float from, float to, bool inclusive)
        {
            bool forward = to >= from;
            for (int n = 0; n < items.Count; n++)
            {
                Item item = items[forward ? n : items.Count - 1 - n];
                if (item.callback != null)
                {
                    float c = item.at;
                    bool hit = forward ? (c > from || (inclusive && c == from)) && c <= to
                                       : (c < from || (inclusive && c == from)) && c >= to;
                    if (hit) Call(item.callback);
                    continue;
                }
                Tween t = item.tween;
                float s = item.at + t.delay, e = s + t.FullDuration;
                bool touched = forward ? s <= to && (from < e || (inclusive && from == e))
                                       : e >= to && (from > s || (inclusive && from == s));
                if (!touched || !t.active) continue;
                float lf = Math.Clamp(from - s, 0f, t.FullDuration), lt = Math.Clamp(to - s, 0f, t.FullDuration);
                t.Render(lf, lt, forward ? from < s || (inclusive && from == s) : from > e);
                Call(t.onUpdate);
                // A nested tween gets onUpdate and onComplete from here. Its onStepComplete is
                // never called, unlike in the library.
                if (forward && to >= e) Call(t.onComplete);
            }
        }

        internal override void Rewind()
        {
            for (int n = items.Count - 1; n >= 0; n--)
            {
                if (items[n].tween != null) items[n].tween.Rewind();
            }
        }
    }
}
