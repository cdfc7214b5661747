// Stand-in for the DOTween package: a small tween engine of its own, updated once a frame by the
// engine stand-in. Tweens, sequences, delayed calls, the eases and shortcuts the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only these nine eases exist here, far fewer than DOTween offers; OutQuad is the default, as
    /// in DOTween.
    /// </summary>
    public enum Ease { OutQuad, Linear, InSine, OutSine, InOutSine, InCubic, OutCubic, InBack, OutElastic }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween
    {
        internal float delay, duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, killed, started, complete;
        internal int doneLoops;
        internal float elapsed;
        internal UnityEngine.Object target;
        internal Action onStart, onUpdate, onStepComplete, onComplete;

        protected Tween() { DOTween.active.Add(this); }

        /// <summary>Stops the tween where it is (the scripts never ask for it to complete).</summary>
        public void Kill(bool complete = false) => killed = true;

        internal virtual void Startup() { }
        internal abstract void Apply(int loop, float fraction);

        /// <summary>Sets the tween to t seconds after it was started (delay included).</summary>
        internal bool Evaluate(float t)
        {
            elapsed = t;
            float p = t - delay;
            if (p < 0 || complete) return complete;
            if (!started) { started = true; Startup(); Engine.Safely(onStart); }
            bool end = loops >= 0 && (duration <= 0 || p >= duration * loops);
            int loop = end ? Math.Max(loops, 1) - 1 : (int)(p / duration);
            Apply(loop, end ? 1 : (p - loop * duration) / duration);
            for (; doneLoops < loop; doneLoops++) Engine.Safely(onStepComplete);
            Engine.Safely(onUpdate);
            if (!end) return false;
            complete = true;
            Engine.Safely(onStepComplete);
            Engine.Safely(onComplete);
            return true;
        }

        internal static float Eased(Ease ease, float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1) / 2;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InBack: return (back + 1) * t * t * t - back * t * t;
                case Ease.OutElastic:
                    return t <= 0 || t >= 1 ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Func<float[]> getter;
        readonly Action<float[]> setter;
        readonly float[] endValue;
        internal bool shortestRotation;
        float[] start, change;

        internal Tweener(Func<float[]> getter, Action<float[]> setter, float[] endValue, float duration, UnityEngine.Object target = null)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.target = target;
        }

        internal override void Startup()
        {
            start = getter();
            change = endValue.Select((e, i) => relative ? e : e - start[i]).ToArray();
            if (shortestRotation) change = change.Select(c => Mathf.Repeat(c + 180, 360) - 180).ToArray();
        }

        internal override void Apply(int loop, float fraction)
        {
            float e = Eased(ease, fraction);
            if (loopType == LoopType.Yoyo && loop % 2 == 1) e = 1 - e;
            if (loopType == LoopType.Incremental) e += loop;
            setter(start.Select((s, i) => s + change[i] * e).ToArray());
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float lastStart;
        int currentLoop;

        public Sequence Append(Tween tween) => Insert(duration, tween);
        public Sequence Join(Tween tween) => Insert(lastStart, tween);

        Sequence Insert(float at, Tween tween)
        {
            DOTween.active.Remove(tween);
            items.Add((at, tween));
            lastStart = at;
            duration = Math.Max(duration, at + tween.delay + tween.duration * Math.Max(tween.loops, 1));
            return this;
        }

        /// <summary>
        /// Neither the ease nor the loop type is used here: a sequence runs its timeline linearly
        /// and a Yoyo sequence restarts each loop, unlike DOTween, which eases sequences and plays
        /// Yoyo loops backwards.
        /// </summary>
        internal override void Apply(int loop, float fraction)
        {
            if (loop != currentLoop)
            {
                currentLoop = loop;
                foreach (var item in items) { item.tween.complete = false; item.tween.doneLoops = 0; }
            }
            foreach (var item in items) item.tween.Evaluate(fraction * duration - item.at);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween() { Engine.onTweens += Update; }

        static void Update(float dt)
        {
            foreach (var tween in active.ToList())
            {
                if (tween.killed || (tween.target is UnityEngine.Object o && o == null)) { tween.killed = true; continue; }
                try { if (tween.Evaluate(tween.elapsed + dt)) tween.killed = true; }
                catch (Exception e) { tween.killed = true; UnityEngine.Debug.LogException(e); }
            }
            active.RemoveAll(t => t.killed);
        }

        public static Sequence Sequence() => new Sequence();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) =>
            new Tweener(() => new[] { getter() }, v => setter(v[0]), new[] { endValue }, duration);

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration) =>
            new Tweener(() => new float[] { getter() }, v => setter((int)Math.Round(v[0])), new float[] { endValue }, duration);
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, Action callback)
        {
            return new Tweener(() => new float[0], v => { }, new float[0], delay) { onStepComplete = callback };
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T SetLoops<T>(this T t, int count, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = count; t.loopType = loopType; return t; }
        public static T OnStart<T>(this T t, Action action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, Action action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, Action action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Make(UnityEngine.Object target, Func<float[]> getter, Action<float[]> setter, float[] end, float duration)
        {
            return new Tweener(getter, setter, end, duration, target);
        }

        static float[] Of(Vector3 v) => new[] { v.x, v.y, v.z };
        static Vector3 To3(float[] v) => new Vector3(v[0], v[1], v[2]);

        static Tweener Fade(UnityEngine.Object target, Func<Color> get, Action<Color> set, float end, float duration) =>
            Make(target, () => new[] { get().a }, v => { var c = get(); c.a = v[0]; set(c); }, new[] { end }, duration);

        public static Tweener DOFade(this SpriteRenderer r, float end, float duration) => Fade(r, () => r.color, c => r.color = c, end, duration);
        public static Tweener DOFade(this UnityEngine.UI.Graphic g, float end, float duration) => Fade(g, () => g.color, c => g.color = c, end, duration);
        public static Tweener DOFade(this CanvasGroup g, float end, float duration) =>
            Make(g, () => new[] { g.alpha }, v => g.alpha = v[0], new[] { end }, duration);

        public static Tweener DOScale(this Transform t, Vector3 end, float duration) =>
            Make(t, () => Of(t.localScale), v => t.localScale = To3(v), Of(end), duration);
        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);

        public static Tweener DOScaleX(this Transform t, float end, float duration) =>
            Make(t, () => new[] { t.localScale.x }, v => t.localScale = new Vector3(v[0], t.localScale.y, t.localScale.z), new[] { end }, duration);
        public static Tweener DOScaleY(this Transform t, float end, float duration) =>
            Make(t, () => new[] { t.localScale.y }, v => t.localScale = new Vector3(t.localScale.x, v[0], t.localScale.z), new[] { end }, duration);

        public static Tweener DOMoveY(this Transform t, float end, float duration) =>
            Make(t, () => new[] { t.position.y }, v => t.position = new Vector3(t.position.x, v[0], t.position.z), new[] { end }, duration);
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration) =>
            Make(t, () => new[] { t.localPosition.y }, v => t.localPosition = new Vector3(t.localPosition.x, v[0], t.localPosition.z), new[] { end }, duration);

        /// <summary>
        /// No RotateMode is taken and raw Euler values are interpolated, unlike DOTween's DORotate,
        /// which defaults to Fast and takes the shortest way round.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration) =>
            Make(t, () => Of(t.eulerAngles), v => t.eulerAngles = To3(v), Of(end), duration);

        /// <summary>Fast takes the shortest way to the end angle.</summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            var tween = Make(t, () => Of(t.localEulerAngles), v => t.localEulerAngles = To3(v), Of(end), duration);
            tween.shortestRotation = mode == RotateMode.Fast;
            return tween;
        }
    }
}
