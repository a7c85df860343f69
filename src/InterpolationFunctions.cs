using System;
using UnityEngine;

/// <summary>
/// The functions an interpolation follows: the share of its time (0 to 1) to the share of the way.
/// </summary>
public static class InterpolationFunctions
{
    public static Func<float, float> CustomInterpolationFunction(AnimationCurve curve)
    {
        return curve.Evaluate;
    }

    public static Func<float, float> FromInterpolationFunctionType(InterpolationFunctionType type)
    {
        switch (type)
        {
            case InterpolationFunctionType.EaseIn:
                return t => t * t;
            case InterpolationFunctionType.EaseOut:
                return t => t * (2f - t);
            case InterpolationFunctionType.SmoothStep:
                return t => t * t * (3f - 2f * t);
            default:
                return t => t;
        }
    }
}
