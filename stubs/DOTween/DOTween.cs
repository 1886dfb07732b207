/*
 * Stand-in for DOTween (DG.Tweening), not DOTween itself: each DO… call tweens one property of its
 * target from its current value to the end value over the duration, linearly, on the engine's
 * frames. A new tween of the same property of the same target replaces the running one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal object target;
        internal string property;
        internal float duration, elapsed;
        internal Action<float> apply;
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        internal static Tweener To<T>(Component target, string property, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.Frame += Update;
            }
            // Unlike DOTween, which lets a second tween of the same target run alongside the
            // first, this removes a running tween with the same target and property key; DOMove,
            // DOLocalMove and DOAnchorPos share the key position, so one cancels another.
            tweens.RemoveAll(t => t.target == (object)target && t.property == property);
            T start = get();
            Tweener tween = new Tweener { target = target, property = property, duration = duration, apply = p => set(lerp(start, end, p)) };
            tweens.Add(tween);
            if (duration <= 0) Finish(tween, 1f);
            return tween;
        }

        static void Finish(Tween tween, float progress)
        {
            tween.apply(progress);
            if (progress >= 1f) tweens.Remove(tween);
        }

        static void Update(float deltaTime)
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (!(tween.target is Component c) || c == null) { tweens.Remove(tween); continue; }
                tween.elapsed += deltaTime;
                Finish(tween, Math.Min(1f, tween.elapsed / tween.duration));
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return Vector3.Lerp(a, b, t); }
        static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return Vector2.Lerp(a, b, t); }
        /// <summary>
        /// Lerps Euler angles component by component, so a turn can go the long way round, where
        /// DOTween's default rotation takes the shorter way.
        /// </summary>
        static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return Quaternion.Euler(Vector3.Lerp(a.eulerAngles, b.eulerAngles, t)); }

        public static Tweener DOScale(this Transform target, Vector3 end, float duration) { return DOTween.To(target, "scale", () => target.localScale, v => target.localScale = v, end, duration, Lerp); }
        public static Tweener DOMove(this Transform target, Vector3 end, float duration) { return DOTween.To(target, "position", () => target.position, v => target.position = v, end, duration, Lerp); }
        public static Tweener DOLocalMove(this Transform target, Vector3 end, float duration) { return DOTween.To(target, "position", () => target.localPosition, v => target.localPosition = v, end, duration, Lerp); }
        public static Tweener DORotate(this Transform target, Vector3 end, float duration) { return DOTween.To(target, "rotation", () => target.rotation, v => target.rotation = v, Quaternion.Euler(end), duration, Lerp); }
        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion end, float duration) { return DOTween.To(target, "rotation", () => target.localRotation, v => target.localRotation = v, end, duration, Lerp); }
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 end, float duration) { return DOTween.To(target, "position", () => target.anchoredPosition, v => target.anchoredPosition = v, end, duration, Lerp); }
        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 end, float duration) { return DOTween.To(target, "position", () => target.anchoredPosition3D, v => target.anchoredPosition3D = v, end, duration, Lerp); }
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 end, float duration) { return DOTween.To(target, "size", () => target.sizeDelta, v => target.sizeDelta = v, end, duration, Lerp); }
        public static Tweener DOAnchorMin(this RectTransform target, Vector2 end, float duration) { return DOTween.To(target, "anchorMin", () => target.anchorMin, v => target.anchorMin = v, end, duration, Lerp); }
        public static Tweener DOAnchorMax(this RectTransform target, Vector2 end, float duration) { return DOTween.To(target, "anchorMax", () => target.anchorMax, v => target.anchorMax = v, end, duration, Lerp); }
    }
}
