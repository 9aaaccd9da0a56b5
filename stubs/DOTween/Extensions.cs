// Stand-in for DOTween's shortcut and settings extensions: the DO... tweens on transforms, UI
// graphics, materials and the camera, and the chained settings (delay, ease, loops, relative,
// update mode, speed base, from, callbacks, target, sequence building).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetRelative<T>(this T t) where T : Tween { return t.SetRelative(true); }
        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween
        {
            // On a Sequence this stub sets every nested tween relative as well; in DOTween,
            // SetRelative has no effect on Sequences.
            t.relative = isRelative;
            if (t is Sequence s) foreach (var it in s.items) it.tween.relative = isRelative;
            return t;
        }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.ignoreTimeScale = isIndependentUpdate; return t; }
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween { t.speedBased = isSpeedBased; return t; }
        public static T SetAutoKill<T>(this T t) where T : Tween { t.autoKill = true; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        /// <summary>Plays from the given value back to the current one; the from value shows at once.</summary>
        public static Tweener From(this Tweener t)
        {
            t.from = true;
            t.started = true;
            t.Startup();
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { s.lastStart = s.length; s.Add(s.length, t); return s; }
        public static Sequence Join(this Sequence s, Tween t) { s.Add(s.lastStart, t); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.length += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { s.callbacks.Add((s.length, callback)); return s; }
    }

    public static class ShortcutExtensions
    {
        static float[] V3(Vector3 v) { return new[] { v.x, v.y, v.z }; }
        static Vector3 V3(float[] f) { return new Vector3(f[0], f[1], f[2]); }

        static Tweener Move(Transform t, Func<float[]> get, Action<float[]> set, float[] end, float duration)
        {
            return DOTween.Make(get, set, end, duration, t);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            // snapping is ignored here and in every other shortcut that takes it; DOTween rounds
            // the tweened values to whole numbers when it is true.
            return Move(t, () => V3(t.position), v => t.position = V3(v), V3(endValue), duration);
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.position.x }, v => { Vector3 p = t.position; p.x = v[0]; t.position = p; }, new[] { endValue }, duration);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.position.y }, v => { Vector3 p = t.position; p.y = v[0]; t.position = p; }, new[] { endValue }, duration);
        }

        public static Tweener DOMoveZ(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.position.z }, v => { Vector3 p = t.position; p.z = v[0]; t.position = p; }, new[] { endValue }, duration);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return Move(t, () => V3(t.localPosition), v => t.localPosition = V3(v), V3(endValue), duration);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.localPosition.x }, v => t.localPosition = new Vector3(v[0], t.localPosition.y, t.localPosition.z), new[] { endValue }, duration);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.localPosition.y }, v => t.localPosition = new Vector3(t.localPosition.x, v[0], t.localPosition.z), new[] { endValue }, duration);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Move(t, () => V3(t.localScale), v => t.localScale = V3(v), V3(endValue), duration);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Turns through Euler angles; FastBeyond360 goes the whole way, LocalAxisAdd adds to the current angles.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Both DORotate and DOLocalRotate drive localRotation here, whereas DOTween's DORotate
            // turns the world rotation. With Fast, this stub tweens the Euler angles in a straight
            // line instead of along the shortest way.
            Vector3 shown = t.localRotation.eulerAngles;
            Tweener tw = Move(t, () => V3(shown = t.localRotation.eulerAngles), v => { shown = V3(v); t.localRotation = Quaternion.Euler(shown); }, V3(endValue), duration);
            if (mode == RotateMode.LocalAxisAdd) tw.relative = true;
            return tw;
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return t.DORotate(endValue, duration, mode);
        }

        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            // elasticity is ignored, and vibrato only sets how many swings the sine makes; DOTween
            // uses elasticity for how far the punch swings back past the start.
            Tweener tw = Move(t, () => V3(t.localScale), v => t.localScale = V3(v), V3(t.localScale), duration);
            tw.ease = Ease.Linear;
            tw.shape = (p, v) =>
            {
                float k = (float)Math.Sin(p * Math.PI * 2 * Math.Max(1, vibrato) / 2) * (1 - p);
                return new[] { v[0] + punch.x * k, v[1] + punch.y * k, v[2] + punch.z * k };
            };
            tw.relative = true;
            tw.endValue = new float[3];
            return tw;
        }

        static Tweener Shake(Transform t, float duration, float strength, int vibrato)
        {
            // vibrato is used only as the seed of the random offsets, and randomness, snapping and
            // fadeOut are ignored, so the shake always fades out; DOTween uses vibrato as the
            // amount of vibration and honours the other arguments.
            System.Random rng = new System.Random(vibrato);
            Tweener tw = Move(t, () => V3(t.localPosition), v => t.localPosition = V3(v), new float[3], duration);
            tw.relative = true;
            tw.ease = Ease.Linear;
            tw.shape = (p, v) => p >= 1 ? v : new[] { v[0] + (float)(rng.NextDouble() * 2 - 1) * strength * (1 - p), v[1] + (float)(rng.NextDouble() * 2 - 1) * strength * (1 - p), v[2] };
            return tw;
        }

        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            return Shake(t, duration, strength, vibrato);
        }

        public static Tweener DOShakePosition(this Camera c, float duration, float strength = 3, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            return Shake(c.transform, duration, strength, vibrato);
        }

        public static Sequence DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return Jump(t, () => V3(t.position), v => t.position = V3(v), endValue, jumpPower, numJumps, duration);
        }

        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            return Jump(t, () => V3(t.localPosition), v => t.localPosition = V3(v), endValue, jumpPower, numJumps, duration);
        }

        /// <summary>A straight move with numJumps arcs of jumpPower on y; a sequence, as the tween engine gives.</summary>
        static Sequence Jump(Transform t, Func<float[]> get, Action<float[]> set, Vector3 end, float power, int jumps, float duration)
        {
            Tweener move = DOTween.Make(get, set, V3(end), duration, t);
            move.ease = Ease.Linear;
            move.shape = (p, v) => new[] { v[0], v[1] + power * 4 * Frac(p * jumps) * (1 - Frac(p * jumps)), v[2] };
            Sequence s = DOTween.Sequence();
            s.target = t;
            s.Append(move);
            return s;
        }

        static float Frac(float x) { return x - (float)Math.Floor(x); }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.anchoredPosition.x, t.anchoredPosition.y }, v => t.anchoredPosition = new Vector2(v[0], v[1]), new[] { endValue.x, endValue.y }, duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.anchoredPosition.x }, v => t.anchoredPosition = new Vector2(v[0], t.anchoredPosition.y), new[] { endValue }, duration);
        }

        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return Move(t, () => new[] { t.anchoredPosition.y }, v => t.anchoredPosition = new Vector2(t.anchoredPosition.x, v[0]), new[] { endValue }, duration);
        }

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return DOTween.Make(() => new[] { g.color.a }, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v[0]), new[] { endValue }, duration, g);
        }

        public static Tweener DOFade(this Material m, float endValue, float duration)
        {
            return DOTween.Make(() => new[] { m.color.a }, v => m.color = new Color(m.color.r, m.color.g, m.color.b, v[0]), new[] { endValue }, duration, m);
        }

        /// <summary>Writes the text in a character at a time; with Numerals the rest shows as random digits.</summary>
        public static Tweener DOText(this Text text, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            System.Random rng = new System.Random(endValue.Length);
            // richTextEnabled and scrambleChars are ignored; DOTween keeps rich-text tags whole
            // while writing when richTextEnabled is true.
            Tweener tw = DOTween.Make(() => new[] { 0f }, v =>
            {
                int n = Math.Min(endValue.Length, (int)Math.Round(v[0]));
                StringBuilder sb = new StringBuilder(endValue.Substring(0, n));
                if (scrambleMode == ScrambleMode.Numerals)
                    for (int i = n; i < endValue.Length; i++) sb.Append((char)('0' + rng.Next(10)));
                text.text = sb.ToString();
            }, new float[] { endValue.Length }, duration, text);
            tw.ease = Ease.Linear;
            return tw;
        }

        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
    }
}
