// Stand-in for the DOTween tween engine (namespace DG.Tweening): the tweens, sequences, callbacks,
// loops, delays, eases and kills the game uses, advanced once per frame by the engine stand-in and
// honouring Time.timeScale unless set to ignore it. The end value is set exactly and OnComplete runs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, OutSine, InQuad, OutQuad, InCubic, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }
    public enum ScrambleMode { None, Numerals = 4 }

    public abstract class Tween
    {
        internal object target;
        internal float delay, delayDone, elapsed;
        internal int loops = 1, completedLoops;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool ignoreTimeScale, autoKill = true, playing = true, killed, complete, started, relative, speedBased, nested;
        internal TweenCallback onComplete, onUpdate;

        /// <summary>Length of one loop in seconds.</summary>
        internal abstract float Duration { get; }
        internal abstract void Startup();
        /// <summary>Shows the tween at a time within one loop.</summary>
        internal abstract void Goto(float loopTime, int loopIndex, bool forward);

        public bool IsPlaying() { return playing && !killed && !complete; }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete && !this.complete) Finish(false);
            killed = true;
        }

        public void Play() { playing = true; }

        public void Restart()
        {
            if (killed) return;
            if (started) Goto(0, 0, true);
            elapsed = 0;
            delayDone = 0;
            completedLoops = 0;
            complete = false;
            playing = true;
        }

        /// <summary>Shows the end of the last loop (its start for a yoyo back), then the callbacks.</summary>
        void Finish(bool update)
        {
            if (!started) { started = true; Startup(); }
            int last = loops < 0 ? 0 : loops - 1;
            bool yoyoBack = loopType == LoopType.Yoyo && last % 2 == 1;
            Goto(yoyoBack ? 0 : Duration, last, !yoyoBack);
            complete = true;
            if (update) onUpdate?.Invoke();
            onComplete?.Invoke();
        }

        /// <summary>Advances the tween; true when it is done and can be dropped.</summary>
        internal bool Advance(float dt)
        {
            if (killed) return true;
            if (!playing || complete) return complete && autoKill;
            if (delayDone < delay)
            {
                delayDone += dt;
                if (delayDone < delay) return false;
                dt = delayDone - delay;
            }
            if (!started) { started = true; Startup(); }
            elapsed += dt;
            float d = Duration;
            if (d <= 0) d = 1e-6f;
            int loop = (int)(elapsed / d);
            if (loops >= 0 && loop >= loops)
            {
                Finish(true);
                return autoKill;
            }
            float local = elapsed - loop * d;
            bool forward = !(loopType == LoopType.Yoyo && loop % 2 == 1);
            if (loop != completedLoops && loopType == LoopType.Restart) Goto(0, loop, true);
            completedLoops = loop;
            Goto(forward ? local : d - local, loop, forward);
            onUpdate?.Invoke();
            return false;
        }

        internal float Eased(float t)
        {
            float d = Duration;
            float x = d <= 0 ? 1 : Mathf.Clamp01(t / d);
            return EaseValue(ease, x);
        }

        internal static float EaseValue(Ease e, float x)
        {
            const float s = 1.70158f;
            switch (e)
            {
                case Ease.Linear: return x;
                case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2);
                case Ease.InQuad: return x * x;
                case Ease.InCubic: return x * x * x;
                case Ease.OutBack: return 1 + (s + 1) * (float)Math.Pow(x - 1, 3) + s * (float)Math.Pow(x - 1, 2);
                case Ease.OutBounce: return Bounce(x);
                default: return 1 - (1 - x) * (1 - x);
            }
        }

        static float Bounce(float x)
        {
            const float n = 7.5625f, d = 2.75f;
            if (x < 1 / d) return n * x * x;
            if (x < 2 / d) { x -= 1.5f / d; return n * x * x + 0.75f; }
            if (x < 2.5 / d) { x -= 2.25f / d; return n * x * x + 0.9375f; }
            x -= 2.625f / d;
            return n * x * x + 0.984375f;
        }
    }

    /// <summary>A tween of one to four floats between a start read at startup and an end.</summary>
    public class Tweener : Tween
    {
        internal Func<float[]> getter;
        internal Action<float[]> setter;
        internal float[] endValue, startValue, change;
        internal float duration;
        internal Func<float, float[], float[]> shape;
        internal bool from;

        internal override float Duration
        {
            get
            {
                if (!speedBased || change == null) return duration;
                float dist = (float)Math.Sqrt(change.Sum(c => c * c));
                return duration <= 0 ? 0 : dist / duration;
            }
        }

        internal override void Startup()
        {
            float[] now = getter();
            if (from)
            {
                startValue = relative ? now.Zip(endValue, (a, b) => a + b).ToArray() : endValue;
                change = now.Zip(startValue, (a, b) => a - b).ToArray();
                setter(startValue);
                return;
            }
            startValue = now;
            change = relative ? endValue : endValue.Zip(now, (a, b) => a - b).ToArray();
        }

        internal override void Goto(float loopTime, int loopIndex, bool forward)
        {
            float p = Eased(loopTime);
            float[] v = new float[startValue.Length];
            int inc = loopType == LoopType.Incremental ? loopIndex : 0;
            for (int i = 0; i < v.Length; i++) v[i] = startValue[i] + change[i] * inc + change[i] * p;
            if (shape != null) v = shape(Duration <= 0 ? 1 : Mathf.Clamp01(loopTime / Duration), v);
            setter(v);
        }
    }

    /// <summary>Tweens and callbacks laid out on one timeline.</summary>
    public class Sequence : Tween
    {
        internal readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        internal readonly List<(float at, TweenCallback cb)> callbacks = new List<(float, TweenCallback)>();
        internal float length, lastStart, lastTime = -1;

        internal override float Duration { get { return length; } }
        internal override void Startup() { }

        internal void Add(float at, Tween t)
        {
            DOTween.Detach(t);
            t.nested = true;
            items.Add((at, t));
            length = Math.Max(length, at + t.delay + SpanOf(t));
        }

        static float SpanOf(Tween t) { return t.loops < 0 ? t.Duration : t.Duration * t.loops; }

        internal override void Goto(float loopTime, int loopIndex, bool forward)
        {
            float prev = lastTime;
            lastTime = loopTime;
            if (prev > loopTime)
                foreach (var it in Enumerable.Reverse(items))
                    if (it.tween.started) Show(it, loopTime);
            foreach (var it in items)
                if (loopTime >= it.at + it.tween.delay) Show(it, loopTime);
            foreach (var cb in callbacks)
                if (cb.at <= loopTime && cb.at > prev) cb.cb();
        }

        static void Show((float at, Tween tween) it, float loopTime)
        {
            Tween t = it.tween;
            if (!t.started) { t.started = true; t.Startup(); }
            float local = Math.Max(0, loopTime - it.at - t.delay);
            float d = t.Duration <= 0 ? 1e-6f : t.Duration;
            int n = t.loops < 0 ? int.MaxValue : t.loops;
            int loop = Math.Min((int)(local / d), n - 1);
            float inLoop = Math.Min(local - loop * d, d);
            bool forward = !(t.loopType == LoopType.Yoyo && loop % 2 == 1);
            t.Goto(forward ? inLoop : d - inLoop, loop, forward);
            if (!t.complete && local >= d * n)
            {
                t.complete = true;
                t.onComplete?.Invoke();
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        internal static T Register<T>(T t) where T : Tween
        {
            if (!hooked)
            {
                hooked = true;
                Engine.AddFrameHook(Update);
            }
            active.Add(t);
            return t;
        }

        internal static void Detach(Tween t) { active.Remove(t); }

        static void Update()
        {
            foreach (Tween t in active.ToArray())
            {
                if (t.nested) continue;
                bool done;
                try { done = t.Advance(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e)
                {
                    Debug.Log("Exception: " + e.GetType().Name + ": " + e.Message + " (tween)");
                    done = true;
                }
                if (done) active.Remove(t);
            }
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(() => new[] { getter() }, v => setter(v[0]), new[] { endValue }, duration, null);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Make(() => new float[] { getter() }, v => setter((int)Math.Round(v[0])), new float[] { endValue }, duration, null);
        }

        public static Sequence Sequence() { return Register(new Sequence()); }

        /// <summary>Kills the running tweens on a target; the number killed.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            // Compares only each tween's target, by reference; DOTween also kills tweens whose id
            // equals the argument.
            int n = 0;
            foreach (Tween t in active.ToArray())
                if (!t.nested && ReferenceEquals(t.target, targetOrId))
                {
                    t.Kill(complete);
                    active.Remove(t);
                    n++;
                }
            return n;
        }

        internal static Tweener Make(Func<float[]> get, Action<float[]> set, float[] end, float duration, object target)
        {
            return Register(new Tweener { getter = get, setter = set, endValue = end, duration = duration, target = target });
        }
    }
}
