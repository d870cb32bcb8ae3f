// Stand-in for Unity's UI (Image, Button), TextMeshPro (TextMeshProUGUI) and DOTween (the tweens
// the scripts start): only what the scripts and the example call. There is no renderer; the host
// prints the texts.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Clicks come from the host, which calls the scripts' click handlers while enabled.</summary>
    public class Button : Behaviour { }
}

namespace UnityEngine.Windows
{
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}

namespace DG.Tweening
{
    /// <summary>Takes a value from where it was to the end value over the duration, frame by frame,
    /// whether or not its object is active; the end value is set exactly.</summary>
    public class Tweener
    {
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        internal bool done;

        Tweener(float duration, Action<float> apply)
        {
            this.duration = duration;
            this.apply = apply;
        }

        internal static Tweener Start<T>(T from, T to, float duration, Func<T, T, float, T> lerp, Action<T> set)
        {
            var t = new Tweener(duration, k => set(k >= 1 ? to : lerp(from, to, k)));
            if (duration <= 0) t.Tick(0);
            else Engine.tweens.Add(t);
            return t;
        }

        internal void Tick(float dt)
        {
            elapsed += dt;
            float k = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            apply(k);
            done = k >= 1;
        }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float k) => a + (b - a) * k;
        static Vector3 Lerp(Vector3 a, Vector3 b, float k) => a + (b - a) * k;

        public static Tweener DOScale(this Transform t, float end, float duration) =>
            Tweener.Start(t.localScale, new Vector3(end, end, end), duration, Lerp, v => t.localScale = v);

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) =>
            Tweener.Start(t.localPosition, end, duration, Lerp, v => t.localPosition = v);

        public static Tweener DOMoveY(this Transform t, float end, float duration) =>
            Tweener.Start(t.position.y, end, duration, Lerp, y => t.position = new Vector3(t.position.x, y, t.position.z));

        public static Tweener DOFade(this UnityEngine.UI.Image image, float end, float duration) =>
            Tweener.Start(image.color.a, end, duration, Lerp, a => image.color = new Color(image.color.r, image.color.g, image.color.b, a));
    }
}
