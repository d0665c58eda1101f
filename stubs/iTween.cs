// Replacement for the iTween animation asset (on no registry), written from its callers in src/
// (LevelComplete, LevelFailed, type3Script): ScaleTo, ScaleFrom and MoveTo with the keys x, y, z,
// time, delay and easetype. A tween is a component on its target that runs over scaled time;
// an axis not given keeps its value. Every tween here is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    bool moving;
    float?[] goal = new float?[3];
    Vector3 from;
    float duration, delay, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, false, null); }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 rest = target.transform.localScale;
        target.transform.localScale = Apply(rest, Axes(args), 1);
        Launch(target, args, false, rest);
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, true, null); }

    static float?[] Axes(Hashtable args)
    {
        return new[] { Number(args, "x"), Number(args, "y"), Number(args, "z") };
    }

    static float? Number(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : (float?)null;
    }

    static void Launch(GameObject target, Hashtable args, bool move, Vector3? backTo)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.moving = move;
        tween.goal = backTo.HasValue ? new float?[] { backTo.Value.x, backTo.Value.y, backTo.Value.z } : Axes(args);
        tween.duration = Number(args, "time") ?? 1f;
        tween.delay = Number(args, "delay") ?? 0f;
        tween.from = move ? target.transform.position : target.transform.localScale;
    }

    static Vector3 Apply(Vector3 v, float?[] axes, float t)
    {
        return new Vector3(Mathf.Lerp(v.x, axes[0] ?? v.x, t), Mathf.Lerp(v.y, axes[1] ?? v.y, t), Mathf.Lerp(v.z, axes[2] ?? v.z, t));
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float t = duration > 0 ? Mathf.Clamp01((elapsed - delay) / duration) : 1;
        Vector3 now = moving ? transform.position : transform.localScale;
        Vector3 start = new Vector3(goal[0].HasValue ? from.x : now.x, goal[1].HasValue ? from.y : now.y, goal[2].HasValue ? from.z : now.z);
        Vector3 value = Apply(start, goal, t);
        if (moving) transform.position = value; else transform.localScale = value;
        if (t >= 1) Destroy(this);
    }
}
