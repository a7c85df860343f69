using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the interpolations made through it each frame, in scaled time, until they are done. Made
/// on first use.
/// </summary>
public class InterpolationController : Singleton<InterpolationController>
{
    readonly List<Interpolation> running = new List<Interpolation>();

    public static T CreateInterpolation<T>() where T : Interpolation, new()
    {
        if (Instance == null)
            new GameObject("InterpolationController").AddComponent<InterpolationController>();

        T interpolation = new T();
        Instance.running.Add(interpolation);
        return interpolation;
    }

    /// <summary>The newer interpolation of a kind on a target takes over: the older ones are no longer applied.</summary>
    public void TakeOver(Interpolation newer)
    {
        foreach (var older in running)
            if (older != newer && older.SameKindAndTarget(newer))
                older.replaced = true;
    }

    void Update()
    {
        // Backwards, so one made by a finishing callback waits for the next frame.
        for (int i = running.Count - 1; i >= 0; i--)
        {
            if (running[i].Step(Time.deltaTime))
                running.RemoveAt(i);
        }
    }
}
