// Stand-in for DOTween (DG.Tweening): tweens, sequences, eases and the shortcut extensions the scripts use, advanced once per frame by PlayerLoop.
using System;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// Only these eases exist in this stub. DOTween's Ease enum has many more, such as the elastic,
    /// bounce and expo families.
    /// </summary>
    public enum Ease { Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InCirc, OutCirc, InBack, INTERNAL_Custom }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }

    internal static class TweenRunner
    {
        internal static readonly List<Tween> active = new List<Tween>();

        // One frame: tweens made since the last step get their first update here (autoplay); a tween whose target
        // was destroyed is killed without its onComplete (safe mode).
        internal static void Step(float dt)
        {
            foreach (Tween t in active.ToArray())
            {
                if (!t.alive || t.parent != null) continue;
                if (t.TargetGone) t.alive = false;
                else if (t.playing) Guard(() => t.Advance(dt), t);
            }
            active.RemoveAll(t => !t.alive || t.parent != null);
        }

        // A script callback that throws is logged and the loop goes on (a tween whose own update throws is killed).
        internal static void Fire(TweenCallback cb) => Guard(() => cb?.Invoke(), null);

        static void Guard(Action a, Tween killOnError)
        {
            try { a(); }
            catch (Exception e)
            {
                if (killOnError != null) killOnError.alive = false;
                PlayerLoop.Report(e);
            }
        }
    }

    // A tweened value: up to four floats (a float, a Vector3 or a Color).
    internal struct V4
    {
        public float x, y, z, w;
        public V4(float x, float y = 0, float z = 0, float w = 0) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static V4 operator +(V4 a, V4 b) => new V4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
        public static V4 operator *(V4 a, float f) => new V4(a.x * f, a.y * f, a.z * f, a.w * f);
        public static V4 Lerp(V4 a, V4 b, float t) => a + (b + a * -1f) * t;
        public static implicit operator V4(float f) => new V4(f);
        public static implicit operator V4(Vector3 v) => new V4(v.x, v.y, v.z);
        public static implicit operator V4(Color c) => new V4(c.r, c.g, c.b, c.a);
        public Vector3 V3 => new Vector3(x, y, z);
        public Color Col => new Color(x, y, z, w);
    }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal float delay, delayDone, duration, pos;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool alive = true, playing = true, autoKill = true, relative, started, completed, locked;
        internal Ease ease = Ease.OutQuad;
        internal AnimationCurve curve;
        internal UnityEngine.Object target;
        internal Sequence parent;
        internal object owner;

        internal Tween() { TweenRunner.active.Add(this); }

        internal virtual bool TargetGone => !(target is null) && target == null;
        internal float FullDuration => delay + duration * Math.Max(loops, 1);
        internal abstract void Startup();
        internal abstract void Apply(float progress);

        internal void Advance(float dt)
        {
            locked = true;   // a sequence takes no more tweens once it has been updated
            if (delayDone < delay)
            {
                delayDone += dt;
                if (delayDone < delay) return;
                dt = delayDone - delay;
                delayDone = delay;
            }
            Goto(pos + dt);
            if (!completed) return;
            playing = false;
            TweenRunner.Fire(onComplete);
            if (autoKill && completed) alive = false;
        }

        // Moves to time p (past the delay, across loops) and applies the value there.
        internal void Goto(float p)
        {
            if (!started) { started = true; Startup(); }
            pos = loops < 0 ? p : Math.Min(p, duration * loops);
            if (loops < 0 && duration > 0 && pos > 2 * duration) pos %= 2 * duration;
            int loop = duration > 0 ? (int)(pos / duration) : 0;
            float t = duration > 0 ? pos / duration - loop : 1;
            if (loops >= 0 && loop >= loops) { loop = loops - 1; t = 1; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            Apply(t);
            completed = loops >= 0 && pos >= duration * loops;
        }

        internal virtual void ToStart()
        {
            pos = 0;
            completed = false;
            if (started) Apply(0);
        }
    }

    public class Tweener : Tween
    {
        internal Func<V4> get;
        internal Action<V4> set;
        internal V4 start, end, endRaw;
        internal Func<float, V4> offset;   // punch/shake: value = start + offset(progress)
        internal bool shortAngles;

        internal Tweener() { }

        internal override void Startup()
        {
            start = get();
            end = relative ? start + endRaw : endRaw;
            if (shortAngles && !relative) end = new V4(Near(start.x, end.x), Near(start.y, end.y), Near(start.z, end.z));
        }

        static float Near(float from, float to)
        {
            float d = (to - from) % 360;
            return from + (d > 180 ? d - 360 : d < -180 ? d + 360 : d);
        }

        internal override void Apply(float p) => set(offset != null ? start + offset(p) : V4.Lerp(start, end, Eased(p)));

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2 - t);
                case Ease.InCirc: return 1 - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InBack: return t * t * (2.70158f * t - 1.70158f);
                case Ease.INTERNAL_Custom: return curve != null ? curve.Evaluate(t) : t;
                default: return t;
            }
        }

        // From(): the target jumps to the given value now and tweens back to where it was.
        internal void MakeFrom()
        {
            V4 current = get();
            start = relative ? current + endRaw : endRaw;
            end = current;
            started = true;
            set(start);
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<(float at, Tween t)> items = new List<(float at, Tween t)>();
        float last;

        internal Sequence() { ease = Ease.Linear; }

        internal override bool TargetGone => items.Exists(i => i.t.TargetGone);
        internal override void Startup() { }

        // Refused (DOTween's warning is hidden at its default log level) once the sequence was updated or killed:
        // the tween then plays on its own.
        internal bool Open => alive && !locked;

        internal void Add(float at, Tween t)
        {
            if (t == null || !Open) return;
            t.parent = this;
            items.Add((at, t));
            duration = Math.Max(duration, at + t.FullDuration);
        }

        internal override void Apply(float p)
        {
            float time = p * duration;
            if (time < last) for (int i = items.Count - 1; i >= 0; i--) items[i].t.ToStart();
            last = time;
            for (int i = 0; i < items.Count; i++)
            {
                Tween t = items[i].t;
                float local = time - items[i].at - t.delay;
                if (local < 0 || t.completed || !t.alive) continue;
                t.Goto(local);
                if (t.completed) TweenRunner.Fire(t.onComplete);
            }
        }

        internal override void ToStart()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].t.ToStart();
            pos = last = 0;
            completed = false;
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// This stub offers only DOTween.Sequence here. DOTween's other static members, such as
        /// DOTween.To and the global kill and pause calls, are not present.
        /// </summary>
        public static Sequence Sequence() => new Sequence();
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.alive) return;
            if (complete && t.loops >= 0) { t.Goto(t.duration * t.loops); TweenRunner.Fire(t.onComplete); }
            t.alive = false;
            if (t is Sequence s) foreach (var i in s.items) i.t.alive = false;
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.alive) return;
            t.ToStart();
            t.delayDone = includeDelay ? 0 : t.delay;
            t.playing = true;
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.alive) return;
            t.ToStart();
            if (includeDelay) t.delayDone = 0;
            t.playing = false;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null && t.alive) t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.alive && !t.completed) t.playing = true;
            return t;
        }

        public static bool IsPlaying(this Tween t) => t != null && t.alive && t.playing;
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.ease = Ease.INTERNAL_Custom; t.curve = animCurve; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.relative = isRelative; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Tweener From(this Tweener t) { t.MakeFrom(); return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { if (s.Open) s.duration += interval; return s; }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
    }

    // Builders shared by the shortcuts and DOTweenAnimation.
    internal static class Tweens
    {
        internal static Tweener To(UnityEngine.Object target, Func<V4> get, Action<V4> set, V4 end, float duration)
            => new Tweener { target = target, get = get, set = set, endRaw = end, duration = duration };

        // Punch (shake == false) or shake around the start value, fading out so it ends where it began.
        internal static Tweener Wave(UnityEngine.Object target, Func<V4> get, Action<V4> set, Vector3 amount, float duration, int vibrato, bool shake)
        {
            Tweener t = To(target, get, set, default(V4), duration);
            double n = Math.Max(vibrato, 1) * Math.PI;
            t.offset = p =>
            {
                double a = p * n, k = 1 - p;
                return shake ? new V4(amount.x * (float)(Math.Sin(2 * a) * k), amount.y * (float)(Math.Sin(3 * a) * k), amount.z * (float)(Math.Sin(2.5 * a) * k))
                             : (V4)amount * (float)(Math.Sin(a) * k);
            };
            return t;
        }

        internal static Tweener Alpha(Graphic g, float end, float duration)
            => To(g, () => g.color.a, v => { Color c = g.color; c.a = v.x; g.color = c; }, end, duration);

        // Types text out: the tweened value is the count of visible characters shown (rich-text tags count as none).
        internal static Tweener Type(UnityEngine.Object target, Action<string> set, string text, float duration, bool richText)
        {
            text = text ?? "";
            Typed(text, 0, richText, out int total);
            return To(target, () => 0f, v => set(Typed(text, (int)(v.x + 0.001f), richText, out _)), (float)total, duration);
        }

        static string Typed(string s, int n, bool rich, out int count)
        {
            var sb = new StringBuilder();
            count = 0;
            for (int i = 0; i < s.Length; i++)
            {
                int close = rich && s[i] == '<' ? s.IndexOf('>', i) : -1;
                if (close > 0) { sb.Append(s, i, close - i + 1); i = close; continue; }
                if (count++ < n) sb.Append(s[i]);
            }
            return sb.ToString();
        }

        internal static Tweener Axis(Transform t, bool local, int axis, float end, float duration, bool snapping = false)
            => To(t, () => { Vector3 p = local ? t.localPosition : t.position; return axis == 0 ? p.x : p.y; }, v =>
            {
                Vector3 p = local ? t.localPosition : t.position;
                float f = snapping ? (float)Math.Round(v.x) : v.x;
                if (axis == 0) p.x = f; else p.y = f;
                if (local) t.localPosition = p; else t.position = p;
            }, end, duration);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
            => Tweens.To(target, () => target.position, v => target.position = v.V3, endValue, duration);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration) => Tweens.Axis(target, false, 0, endValue, duration);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration) => Tweens.Axis(target, false, 1, endValue, duration);
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) => Tweens.Axis(target, true, 0, endValue, duration, snapping);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) => Tweens.Axis(target, true, 1, endValue, duration, snapping);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener t = Tweens.To(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v.V3), endValue, duration);
            t.shortAngles = mode == RotateMode.Fast;
            return t;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => Tweens.To(target, () => target.localScale, v => target.localScale = v.V3, endValue, duration);
        public static Tweener DOScale(this Transform target, float endValue, float duration) => target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
            => Tweens.To(target, () => target.localScale.x, v => { Vector3 s = target.localScale; s.x = v.x; target.localScale = s; }, endValue, duration);

        /// <summary>
        /// This stub ignores elasticity, so the punch is a plain sine that fades linearly to the
        /// start value. In DOTween, elasticity sets how far the punch swings back past the start.
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
            => Tweens.Wave(target, () => target.localScale, v => target.localScale = v.V3, punch, duration, vibrato, false);
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
            => Tweens.Wave(target, () => target.localEulerAngles, v => target.localEulerAngles = v.V3, punch, duration, vibrato, false);
        /// <summary>
        /// This stub ignores randomness, snapping and fadeOut. The shake is a fixed sine pattern
        /// with x and y at different rates and z still, and it always fades out. DOTween instead
        /// picks random directions within randomness, rounds values to integers when snapping is
        /// set, and keeps full strength to the end when fadeOut is false.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
            => Tweens.Wave(target, () => target.localPosition, v => target.localPosition = v.V3, new Vector3(strength, strength, 0), duration, vibrato, true);
        /// <summary>
        /// As with the position shake, this stub ignores randomness and fadeOut, and it shakes all
        /// three axes with a fixed sine pattern that always fades out.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
            => Tweens.Wave(target, () => target.localEulerAngles, v => target.localEulerAngles = v.V3, new Vector3(strength, strength, strength), duration, vibrato, true);
        /// <summary>
        /// For a camera this stub also ignores randomness and fadeOut, and it shakes the camera
        /// transform's local position with a fixed fading sine pattern.
        /// </summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength, int vibrato, float randomness, bool fadeOut)
            => Tweens.Wave(target, () => target.transform.localPosition, v => target.transform.localPosition = v.V3, new Vector3(strength, strength, 0), duration, vibrato, true);
    }

    public static class ShortcutExtensions43
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
            => Tweens.To(target, () => target.color.a, v => { Color c = target.color; c.a = v.x; target.color = c; }, endValue, duration);
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
            => Tweens.To(target, () => target.color, v => target.color = v.Col, endValue, duration);
        public static Tweener DOFade(this Image target, float endValue, float duration) => Tweens.Alpha(target, endValue, duration);
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => Tweens.To(target, () => target.alpha, v => target.alpha = v.x, endValue, duration);
        /// <summary>
        /// This stub always types the new text out from an empty string. DOTween starts from the
        /// text the target already holds and writes the new text over it.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true)
            => Tweens.Type(target, s => target.text = s, endValue, duration, richTextEnabled);
    }

    public static class ShortcutExtensionsTMPText
    {
        public static Tweener DOFade(this TMP_Text target, float endValue, float duration) => Tweens.Alpha(target, endValue, duration);
        public static Tweener DOScale(this TMP_Text target, float endValue, float duration) => target.transform.DOScale(endValue, duration);
    }
}
