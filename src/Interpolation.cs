using System;
using UnityEngine;

/// <summary>
/// One value moved over time by the InterpolationController: after delay seconds the function of
/// the elapsed share of time (0 to 1) is applied each frame until the share reaches 1; onDone then
/// runs. It stops early when its target is destroyed, or when a newer interpolation of its kind on its
/// target takes over.
/// </summary>
public abstract class Interpolation
{
    protected Action onDone;

    Func<float, float> function;
    float time;
    float delay;
    float elapsed;
    internal bool replaced;

    protected void Init(Func<float, float> function, float time, float delay)
    {
        this.function = function;
        this.time = time;
        this.delay = delay;
        elapsed = 0f;
        InterpolationController.Instance.TakeOver(this);
    }

    internal bool SameKindAndTarget(Interpolation other)
    {
        return other.GetType() == GetType() && other.Target == Target;
    }

    protected abstract UnityEngine.Object Target { get; }

    protected abstract void Apply(float t);

    /// <summary>Advances by dt seconds; true once done.</summary>
    public bool Step(float dt)
    {
        if (replaced || Target == null)
            return true;

        elapsed += dt;
        if (elapsed < delay)
            return false;

        float share = time > 0f ? Mathf.Clamp01((elapsed - delay) / time) : 1f;
        Apply(function(share));
        if (share < 1f)
            return false;

        if (onDone != null)
            onDone();
        return true;
    }
}
