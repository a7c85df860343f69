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
