/*
 * Moves a transform between two points each time its Interpolation base steps it. Init stores the
 * endpoints before registering, so older position interpolations on that transform stop.
 */
using System;
using UnityEngine;

/// <summary>Moves a transform from one position to another, its local one when local is set.</summary>
public class PositionInterpolation : Interpolation
{
    Transform target;
    Vector3 from;
    Vector3 to;
    bool local;

    public void Init(Transform target, Vector3 from, Vector3 to, Func<float, float> function, float time, float delay, bool local, Action onDone)
    {
        this.target = target;
        this.from = from;
        this.to = to;
        this.local = local;
        this.onDone = onDone;
        Init(function, time, delay);
    }

    protected override UnityEngine.Object Target { get { return target; } }

    protected override void Apply(float t)
    {
        // Unclamped, so a custom curve value outside 0 to 1 overshoots past from or to.
        Vector3 position = Vector3.LerpUnclamped(from, to, t);
        if (local)
            target.localPosition = position;
        else
            target.position = position;
    }
}
