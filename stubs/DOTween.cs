// Stand-in for the DOTween tweening library (namespace DG.Tweening): each live tween moves its
// transform every frame from where it started to its target over its duration, eased, and ends
// exactly on the target; a shake moves the position around its start, fading, and puts it back.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutBack }

    public class Tween
    {
        internal Transform target;
        internal float duration;
        internal float elapsed;
        /// <summary>
        /// Here a tween is linear unless SetEase is called, whereas DOTween's own default ease is
        /// OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal bool autoKill = true;
        internal bool killed;
        internal bool complete;
        internal Action<float> apply;
    }

    internal static class TweenRunner
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tween Add(Transform target, float duration, Action<float> apply)
        {
            Tween tween = new Tween { target = target, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        /// <summary>The host's tween step, once a frame after LateUpdate.</summary>
        internal static void Tick(float deltaTime)
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tween.killed || !tween.target)
                {
                    tweens.Remove(tween);
                    continue;
                }
                if (tween.complete) continue;
                tween.elapsed += deltaTime;
                float f = tween.duration > 0f ? Mathf.Clamp01(tween.elapsed / tween.duration) : 1f;
                tween.apply(Eased(tween.ease, f));
                if (f < 1f) continue;
                tween.complete = true;
                if (tween.autoKill) tweens.Remove(tween);
            }
        }

        static float Eased(Ease ease, float t)
        {
            if (ease == Ease.Linear) return t;
            const float s = 1.70158f * 1.525f;
            t *= 2f;
            if (t < 1f) return 0.5f * (t * t * ((s + 1f) * t - s));
            t -= 2f;
            return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return TweenRunner.Add(target, duration, f => target.position = Vector3.LerpUnclamped(from, endValue, f));
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return TweenRunner.Add(target, duration, f => target.localPosition = Vector3.LerpUnclamped(from, endValue, f));
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return TweenRunner.Add(target, duration, f => target.localScale = Vector3.LerpUnclamped(from, endValue, f));
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = target.rotation;
            Quaternion to = Quaternion.Euler(endValue);
            return TweenRunner.Add(target, duration, f => target.rotation = f >= 1f ? to : Quaternion.LerpUnclamped(from, to, f));
        }

        /// <summary>Random offsets up to the strength on each axis, vibrato times a second, fading
        /// to nothing; snapping rounds them to whole units.</summary>
        public static Tween DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
        {
            Vector3 start = target.position;
            int shaken = -1;
            return TweenRunner.Add(target, duration, f =>
            {
                if (f >= 1f)
                {
                    target.position = start;
                    return;
                }
                int point = (int)(f * duration * vibrato);
                if (point == shaken) return;
                shaken = point;
                // The randomness argument is never read in this stub, whereas in DOTween it sets
                // how random each shake's direction is.
                Vector3 offset = Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - f);
                if (snapping) offset = new Vector3((float)Math.Round(offset.x), (float)Math.Round(offset.y), (float)Math.Round(offset.z));
                target.position = start + offset;
            });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetAutoKill<T>(this T tween, bool autoKillOnCompletion) where T : Tween
        {
            tween.autoKill = autoKillOnCompletion;
            return tween;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Any tween, null included.</summary>
        public static void Kill(this Tween tween)
        {
            if (tween != null) tween.killed = true;
        }
    }
}
