using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: each starts and ends with an empty scene, fresh engine state and the game's
/// statics cleared, and builds what a scene would hold in code.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest() { Reset(); }

    public void Dispose() { Reset(); }

    /// <summary>
    /// Empties the scene (singletons clear themselves in OnDestroy), then clears every static event
    /// of the game's classes and the pool, as a new play session starts with.
    /// </summary>
    static void Reset()
    {
        EngineHost.Reset();
        EngineHost.PrintLogs = false;
        foreach (var type in typeof(Pool).Assembly.GetTypes())
        {
            if (type.ContainsGenericParameters) continue;
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly && !f.IsLiteral) f.SetValue(null, null);
        }
        foreach (var f in typeof(Pool).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            if (f.GetValue(null) is IDictionary d) d.Clear();
    }

    /// <summary>An inactive object with these components, as a scene file holds it before it loads.</summary>
    protected static GameObject Make(string name, params Type[] components)
    {
        var go = EngineHost.CreateInactive(name);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    protected static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var (field, value) in fields) EngineHost.Set(c, field, value);
        return c;
    }

    protected static void Step(int frames = 1, float dt = 1f / 60f) { EngineHost.Step(frames, dt); }
    protected static void RunFor(float seconds, float dt = 1f / 60f) { EngineHost.RunFor(seconds, dt); }
}
