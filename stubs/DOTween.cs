// Stand-in for the DOTween plug-in: tweens move as the engine steps, then call onComplete.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening;

public class Tween
{
    public Action onComplete;
}

public static class ShortcutExtensions
{
    public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
    {
        return Play(target.localScale, endValue, duration, v => target.localScale = v);
    }

    public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
    {
        return Play(target.localPosition, endValue, duration, v => target.localPosition = v);
    }

    static Tween Play(Vector3 from, Vector3 to, float duration, Action<Vector3> set)
    {
        var tween = new Tween();
        Engine.StartRoutine(null, Run());
        return tween;

        IEnumerator Run()
        {
            for (float t = Time.deltaTime; t < duration + 0.001f; t += Time.deltaTime) {
                yield return null;
                set(Vector3.Lerp(from, to, t / duration));
            }
            tween.onComplete?.Invoke();
        }
    }
}
