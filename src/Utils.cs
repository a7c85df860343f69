using System;
using System.Collections;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// A random value in [min, max), from the given generator or from Unity's when none.
    /// </summary>
    public static float RndRange(float min, float max, System.Random rnd = null)
    {
        if (rnd == null)
            return UnityEngine.Random.Range(min, max);
        return min + (float)rnd.NextDouble() * (max - min);
    }

    /// <summary>
    /// True for null and for a destroyed Unity object.
    /// </summary>
    public static bool IsOrEqualsNull(object obj)
    {
        return obj == null || (obj is UnityEngine.Object && (UnityEngine.Object)obj == null);
    }

    /// <summary>
    /// A coroutine that calls action after delay seconds, of real time when realTime is set.
    /// </summary>
    public static IEnumerator DelayedExecute(Action action, float delay, bool realTime = false)
    {
        if (realTime)
            yield return new WaitForSecondsRealtime(delay);
        else
            yield return new WaitForSeconds(delay);
        action();
    }
}
