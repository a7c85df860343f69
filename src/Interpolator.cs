using UnityEngine;

/// <summary>
/// A component that starts an interpolation of its object each time it is enabled, along its curve
/// or a named function, after delay seconds; Clear puts back what it changes and runs on Awake.
/// </summary>
public abstract class Interpolator : MonoBehaviour
{
    [SerializeField] protected bool interpolateFromCurrent;
    [SerializeField] protected bool useCustomInterpolationFunction;
    [SerializeField] protected AnimationCurve customInterpolationFunction = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    [SerializeField] protected InterpolationFunctionType interpolationFunctionType;
    [SerializeField] protected float time = 1f;
    [SerializeField] protected float delay;

    protected virtual void Awake()
    {
        Clear();
    }

    protected virtual void OnEnable()
    {
        BeginInterpolation();
    }

    protected abstract void Clear();

    protected abstract void BeginInterpolation();
}
