// Stand-in for DOTween (namespace DG.Tweening): the tweens the game calls, run on the Unity
// stand-in's game time. Own code, written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tweener
    {
        internal readonly Object target;
        private readonly float duration;
        private readonly Func<bool, Action<float>> begin;
        private Action<float> apply;
        private float delay, elapsed;
        private bool relative;
        private TweenCallback onComplete;

        /// <summary>begin reads the start value when the tween starts and gives the setter for a share of the way.</summary>
        internal Tweener(Object target, float duration, Func<bool, Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
        }

        public Tweener SetDelay(float seconds) { delay = seconds; return this; }
        public Tweener SetRelative(bool isRelative = true) { relative = isRelative; return this; }
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        /// <summary>Advances the tween; true once it is over or its target is gone.</summary>
        internal bool Update(float step)
        {
            if (target == null) return true;
            elapsed += step;
            if (elapsed < delay) return false;
            apply ??= begin(relative);
            float share = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
            apply(share);
            if (share < 1f) return false;
            onComplete?.Invoke();
            return true;
        }

        internal void Complete()
        {
            (apply ??= begin(relative))(1f);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        private static readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Tweener tween)
        {
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Called by the engine stand-in once a frame, after Update.</summary>
        internal static void Update(float step)
        {
            foreach (var tween in tweens.ToArray())
                if (tweens.Contains(tween) && tween.Update(step)) tweens.Remove(tween);
        }

        internal static int Kill(Object target, bool complete)
        {
            var killed = tweens.FindAll(tween => tween.target == target);
            tweens.RemoveAll(killed.Contains);
            if (complete) killed.ForEach(tween => tween.Complete());
            return killed.Count;
        }

        internal static void Clear() => tweens.Clear();
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, relative =>
            {
                Vector3 from = target.position, to = relative ? from + endValue : endValue;
                return share => target.position = Vector3.Lerp(from, to, share);
            }));

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, relative =>
            {
                float from = target.position.y, to = relative ? from + endValue : endValue;
                return share => target.position = new Vector3(target.position.x, Mathf.Lerp(from, to, share), target.position.z);
            }));

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, relative =>
            {
                Vector3 from = target.localScale, to = relative ? from + Vector3.one * endValue : Vector3.one * endValue;
                return share => target.localScale = Vector3.Lerp(from, to, share);
            }));

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            DOColor(target, () => target.color, color => target.color = color, endValue, duration);

        public static Tweener DOColor(this Image target, Color endValue, float duration) =>
            DOColor(target, () => target.color, color => target.color = color, endValue, duration);

        private static Tweener DOColor(Object target, Func<Color> get, Action<Color> set, Color endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, relative =>
            {
                Color from = get();
                return share => set(Color.Lerp(from, endValue, share));
            }));

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration) =>
            DOTween.Add(new Tweener(target, duration, relative =>
            {
                float from = target.orthographicSize, to = relative ? from + endValue : endValue;
                return share => target.orthographicSize = Mathf.Lerp(from, to, share);
            }));

        /// <summary>Stops the target's tweens; with complete, they jump to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
