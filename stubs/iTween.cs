// Stand-in for iTween, the asset-store tween library that no registry serves: PunchScale and MoveTo
// on x, stepped by the engine stand-in's frames on scaled time. Ease and loop types are taken but
// not shaped: a move runs straight to its end.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        linear,
        easeInOutBounce
    }

    public enum LoopType
    {
        none
    }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    // The scale swings out by x and y and settles back where it was.
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        Vector3 start = t.localScale;
        Vector3 amount = new Vector3(Get(args, "x", 0f), Get(args, "y", 0f), 0);
        Run(0, Get(args, "time", 1f), ratio => t.localScale = start + amount * (Mathf.Sin(ratio * 2 * (float)Math.PI) * (1 - ratio)));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Transform t = target.transform;
        bool local = Get(args, "islocal", false);
        float x = Get(args, "x", 0f);
        Vector3? from = null;
        Run(Get(args, "delay", 0f), Get(args, "time", 1f), ratio =>
        {
            from = from ?? (local ? t.localPosition : t.position);
            Vector3 to = new Vector3(x, from.Value.y, from.Value.z);
            if (local)
            {
                t.localPosition = Vector3.Lerp(from.Value, to, ratio);
            }
            else
            {
                t.position = Vector3.Lerp(from.Value, to, ratio);
            }
        });
    }

    static void Run(float delay, float time, Action<float> apply)
    {
        float elapsed = 0;
        Engine.tweens.Add(() =>
        {
            elapsed += Time.deltaTime;
            if (elapsed < delay)
            {
                return true;
            }
            float ratio = Math.Min(1, (elapsed - delay) / time);
            apply(ratio);
            return ratio < 1;
        });
    }

    static T Get<T>(Hashtable args, string key, T fallback)
    {
        return args.ContainsKey(key) ? (T)args[key] : fallback;
    }
}
