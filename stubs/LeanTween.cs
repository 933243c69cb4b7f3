// Stand-in for LeanTween, the tweening library (not available here): the calls the scripts make.
// Tweens run on the frames, driven by a hidden object, and end on their target value.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal Action<Vector3> apply;
    internal float time, elapsed;
    internal int repeat = 1;
    internal bool elastic;
    internal Action complete;

    public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }
    public LTDescr setEaseInElastic() { elastic = true; return this; }
    public LTDescr setOnComplete(Action onComplete) { complete = onComplete; return this; }

    /// <summary>Advances the tween; true once it has ended.</summary>
    internal bool Step(float dt)
    {
        if (!target) return true;
        elapsed += dt;
        float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        float k = elastic && t > 0 && t < 1 ? -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin((t - 1.075) * 2 * Math.PI / 0.3)) : t;
        apply(from + (to - from) * k);
        if (t < 1) return false;
        // A setRepeat count of -1 ends here after one pass, because --repeat gives -2, unlike
        // LeanTween, where -1 repeats the tween without end.
        if (--repeat > 0) { elapsed = 0; return false; }
        if (complete != null) complete();
        return true;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
    {
        if (!FindObjectOfType<LeanTween>())
        {
            tweens.Clear();
            var runner = new GameObject("~LeanTween");
            DontDestroyOnLoad(runner);
            runner.AddComponent<LeanTween>();
        }
        var d = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
        tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(gameObject, gameObject.transform.localScale, to, time, v => gameObject.transform.localScale = v);
    }

    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(d => d.target == gameObject);
    }

    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Add(gameObject, new Vector3(0, 0, t.localPosition.z), new Vector3(0, 0, to), time,
            v => t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y, v.z));
    }

    void Update()
    {
        foreach (LTDescr d in tweens.ToArray()) if (d.Step(Time.deltaTime)) tweens.Remove(d);
    }
}
