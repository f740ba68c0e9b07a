// Stand-in for LeanTween, the asset-store tween library that no registry serves: moves of a
// RectTransform's local position and delayed calls, stepped by the engine stand-in's frames.
// Eases are taken but not shaped: a move runs straight to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    public int id;
    internal float time, elapsed;
    internal bool ignoreTimeScale, cancelled;
    internal Action<float> apply;
    internal Action onComplete;

    public LTDescr setIgnoreTimeScale(bool useUnScaledTime)
    {
        ignoreTimeScale = useUnScaledTime;
        return this;
    }

    public LTDescr setEaseSpring()
    {
        return this;
    }

    internal bool Step()
    {
        if (cancelled)
        {
            return false;
        }
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float ratio = time > 0 ? Math.Min(1, elapsed / time) : 1;
        apply?.Invoke(ratio);
        if (ratio < 1)
        {
            return true;
        }
        onComplete?.Invoke();
        return false;
    }
}

public static class LeanTween
{
    static int lastId;
    static readonly Dictionary<int, LTDescr> running = new Dictionary<int, LTDescr>();

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        Vector3 from = rectTrans.localPosition;
        return Add(time, ratio => rectTrans.localPosition = Vector3.Lerp(from, to, ratio), null);
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(delayTime, null, callback);
    }

    public static void cancel(int uniqueId)
    {
        if (running.TryGetValue(uniqueId, out LTDescr tween))
        {
            tween.cancelled = true;
        }
    }

    static LTDescr Add(float time, Action<float> apply, Action onComplete)
    {
        var tween = new LTDescr { id = ++lastId, time = time, apply = apply, onComplete = onComplete };
        running[tween.id] = tween;
        Engine.tweens.Add(() =>
        {
            if (tween.Step())
            {
                return true;
            }
            running.Remove(tween.id);
            return false;
        });
        return tween;
    }
}
