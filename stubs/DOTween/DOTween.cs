// Stand-in for DOTween (DG.Tweening), the third-party tweening add-on. Tweens advance every frame through the
// engine's loop, driven by a hidden object of their own as DOTween does; a tween starts from the value it finds
// when it first plays, OnComplete fires when it reaches its end playing forward, and a tween that is not
// auto-killed can be played forward and backwards again.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only two eases exist here, and a tween not set to InOutQuad eases with OutQuad; DOTween
    /// offers many more.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        InOutQuad
    }

    public class Tween
    {
        internal Func<float> m_Getter;
        internal Action<float> m_Setter;
        internal float m_Start;
        internal float m_End;
        internal float m_Duration;
        internal float m_Elapsed;
        internal bool m_StartKnown;
        internal bool m_Playing = true;
        internal bool m_Forward = true;
        internal bool m_AutoKill = true;
        internal Ease m_Ease = Ease.OutQuad;
        internal TweenCallback m_OnComplete;

        internal void Advance(float deltaTime)
        {
            if (!m_StartKnown)
            {
                m_Start = m_Getter();
                m_StartKnown = true;
            }
            m_Elapsed = Mathf.Clamp(m_Elapsed + (m_Forward ? deltaTime : -deltaTime), 0f, m_Duration);
            float t = m_Duration <= 0f ? 1f : m_Elapsed / m_Duration;
            t = m_Ease == Ease.InOutQuad ? (t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f) : 1f - (1f - t) * (1f - t);
            m_Setter(m_Start + (m_End - m_Start) * t);
            bool atEnd = m_Forward ? m_Elapsed >= m_Duration : m_Elapsed <= 0f;
            if (atEnd)
            {
                m_Playing = false;
                if (m_Forward && m_OnComplete != null)
                {
                    m_OnComplete();
                }
                if (m_AutoKill)
                {
                    DOTween.Kill(this);
                }
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static GameObject s_Driver;

        // The hidden object whose Update advances every tween; a new world gets a new one and no old tweens.
        class Driver : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween tween in s_Tweens.ToArray())
                {
                    if (tween.m_Playing)
                    {
                        Engine.Call(() => tween.Advance(Time.deltaTime));
                    }
                }
            }
        }

        internal static Tweener Add(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            Tweener tween = new Tweener { m_Getter = getter, m_Setter = setter, m_End = endValue, m_Duration = duration };
            Track(tween);
            return tween;
        }

        internal static void Track(Tween tween)
        {
            if (s_Driver == null)
            {
                s_Tweens.Clear();
                s_Driver = new GameObject("[DOTween]");
                s_Driver.AddComponent<Driver>();
            }
            if (!s_Tweens.Contains(tween))
            {
                s_Tweens.Add(tween);
            }
        }

        internal static void Kill(Tween tween)
        {
            s_Tweens.Remove(tween);
        }

        public static Tweener To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return Add(() => getter(), v => setter((int)Math.Round(v)), endValue, duration);
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return Add(() => { start = getter(); return 0f; }, t => setter(start + (endValue - start) * t), 1f, duration);
        }

        public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            Color s = Color.white;
            return Add(() => { s = getter(); return 0f; },
                t => setter(new Color(s.r + (endValue.r - s.r) * t, s.g + (endValue.g - s.g) * t, s.b + (endValue.b - s.b) * t, s.a + (endValue.a - s.a) * t)),
                1f, duration);
        }
    }

    public static class TweenExtensions
    {
        public static void Pause(this Tween tween)
        {
            tween.m_Playing = false;
        }

        /// <summary>
        /// PlayForward and PlayBackwards track a tween again even after auto-kill removed it, so it
        /// replays, whereas DOTween ignores play calls on a killed tween.
        /// </summary>
        public static void PlayForward(this Tween tween)
        {
            tween.m_Forward = true;
            tween.m_Playing = true;
            DOTween.Track(tween);
        }

        public static void PlayBackwards(this Tween tween)
        {
            tween.m_Forward = false;
            tween.m_Playing = true;
            DOTween.Track(tween);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T tween, bool autoKillOnCompletion) where T : Tween
        {
            tween.m_AutoKill = autoKillOnCompletion;
            return tween;
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.m_Ease = ease;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.m_OnComplete = action;
            return tween;
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Add(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return DOTween.Add(() => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a), endValue, duration);
        }
    }
}
