// Small working replacement for DOTween: animation is the engine's part, so each tween sets its end
// value at once and is then complete.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tween
    {
        internal static Tween Completed(Action setEndValue)
        {
            setEndValue();
            return new Tween();
        }

        public Tween OnComplete(Action action)
        {
            action();
            return this;
        }
    }

    public static class DOTween
    {
        public static Tween To(Func<int> getter, Action<int> setter, int endValue, float duration) => Tween.Completed(() => setter(endValue));
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) => Tween.Completed(() => target.alpha = endValue);
        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) => Tween.Completed(() => target.localScale = endValue);
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) => Tween.Completed(() => target.position = endValue);
        // Every tween has ended at once, so none is left running to kill.
        public static void DOKill(this Component target) { }
        public static Tween DOText(this Text target, string endValue, float duration) => Tween.Completed(() => target.text = endValue);
    }
}
