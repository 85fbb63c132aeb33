// Small working replacement of DOTween (DG.Tweening): each frame a tween moves its value towards the end by
// the frame's seconds / duration, and OnComplete runs when it arrives.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();
        readonly float end, duration;
        readonly Action<float> set;
        float start, progress;
        TweenCallback complete;

        internal Tweener(float start, float end, float duration, Action<float> set)
        {
            (this.start, this.end, this.duration, this.set) = (start, end, duration, set);
            all.Add(this);
        }

        /// <summary>
        /// Keeps only the vector's x as the start, unlike DOTween, which uses the whole value.
        /// </summary>
        public Tweener ChangeStartValue(Vector3 value) { start = value.x; return this; }
        public Tweener OnComplete(TweenCallback action) { complete = action; return this; }

        internal static void Tick(float deltaTime)
        {
            foreach (Tweener t in all.ToArray())
            {
                // Progress is linear here, while DOTween eases tweens by default with OutQuad.
                t.progress += deltaTime / t.duration;
                if (t.progress > 0.9999f) t.progress = 1;
                t.set(t.start + (t.end - t.start) * t.progress);
                if (t.progress < 1) continue;
                all.Remove(t);
                t.complete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => new Tweener(target.localScale.x, endValue, duration, v => target.localScale = new Vector3(v, v, v));

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => new Tweener(target.localPosition.y, endValue, duration, v => target.localPosition.y = v);

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => new Tweener(target.color.a, endValue, duration, v => target.color.a = v);

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => new Tweener(target.alpha, endValue, duration, v => target.alpha = v);
    }
}
