// Stand-in for the DOTween library (DG.Tweening): a small working replacement of the tweens that src/
// makes, written from its callers. Tweens play from the moment they are made and are advanced by the
// frame loop (Host.Frame); only linear easing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear }

    /// <summary>Fast turns the short way; FastBeyond360 keeps the whole angle, full turns included.</summary>
    public enum RotateMode { Fast, FastBeyond360 }

    public class Tween
    {
        internal static readonly List<Tween> s_tweens = new List<Tween>();
        public TweenCallback onComplete;
        private readonly Transform m_target;
        private readonly float m_duration;
        private readonly Action<float> m_apply;
        private float m_elapsed;
        private bool m_playing = true;
        private bool m_complete;
        private bool m_autoKill = true;

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            m_target = target;
            m_duration = duration;
            m_apply = apply;
            s_tweens.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        /// <summary>With auto-kill (the default) a tween is gone once complete.</summary>
        public Tween SetAutoKill(bool autoKill)
        {
            m_autoKill = autoKill;
            return this;
        }

        public Tween SetEase(Ease ease) { return this; }

        public bool IsPlaying() { return m_playing; }

        public void Pause() { m_playing = false; }

        /// <summary>Back to the start values, and plays again.</summary>
        public void Restart()
        {
            m_elapsed = 0f;
            m_apply(0f);
            m_playing = true;
            m_complete = false;
            if (!s_tweens.Contains(this)) s_tweens.Add(this);
        }

        /// <summary>To the end values at once, with the completion callback.</summary>
        public void Complete()
        {
            if (m_complete || !s_tweens.Contains(this)) return;
            m_complete = true;
            m_playing = false;
            m_apply(1f);
            if (m_autoKill) s_tweens.Remove(this);
            if (onComplete != null) onComplete();
        }

        internal static void UpdateAll(float deltaTime)
        {
            foreach (Tween t in s_tweens.ToList().Where(t => t.m_playing))
            {
                if (!t.m_target) s_tweens.Remove(t);
                else if ((t.m_elapsed += deltaTime) >= t.m_duration) t.Complete();
                else t.m_apply(t.m_elapsed / t.m_duration);
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(Transform target, float duration, Action<float> apply) : base(target, duration, apply) { }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, t => target.position = start + (endValue - start) * t);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tweener(target, duration, t => target.localPosition = start + (endValue - start) * t);
        }

        /// <summary>Ends at endValue, each of the jumps arcing up by jumpPower.</summary>
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            Vector3 start = target.position;
            return new Tweener(target, duration, t => target.position = start + (endValue - start) * t
                + new Vector3(0, jumpPower * (float)Math.Abs(Math.Sin(Math.PI * numJumps * t)), 0));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = target.rotation.eulerAngles;
            Vector3 turn = endValue - start;
            if (mode == RotateMode.Fast) turn = new Vector3(Shortest(turn.x), Shortest(turn.y), Shortest(turn.z));
            return new Tweener(target, duration, t => target.rotation = Quaternion.Euler(start + turn * t));
        }

        private static float Shortest(float angle)
        {
            angle %= 360f;
            return angle > 180f ? angle - 360f : angle <= -180f ? angle + 360f : angle;
        }
    }
}
