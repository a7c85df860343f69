/*
 * Builds enemy prefabs from a Mover plus one child per move objective, spawns them from the pool
 * and checks where each kind of move carries them. Small helpers assemble a prefab from component
 * lists, fill private fields by name and place pooled copies. Each test then reads as a set of
 * moves and expected end points in the z = 0 plane.
 */
using System;
using UnityEngine;
using Xunit;

public class MoverTests : SceneTest
{
    // An enemy prefab: a Mover on the root starting its first objective, one child per objective.
    internal static GameObject Enemy(float speedFactor, params Type[][] children)
    {
        var root = Make("enemy");
        var mover = Add<Mover>(root, ("speedFactor", speedFactor));
        foreach (var comps in children)
        {
            var child = Make("child", comps);
            child.transform.SetParent(root.transform, false);
            child.SetActive(true);
        }
        // The start objective is the first MoveObjective found, inactive children included. With
        // several children, the first child's objective is the one that starts.
        EngineHost.Set(mover, "startObjective", root.GetComponentInChildren<MoveObjective>(true));
        return root;
    }

    /// <summary>
    /// The objective type defaults to MoveObjective. The targeted tests pass TargetedMoveObjective
    /// instead.
    /// </summary>
    internal static Type[] With<T>(Type objective = null) { return new[] { objective ?? typeof(MoveObjective), typeof(T) }; }

    internal static T Set<T>(GameObject prefab, params (string, object)[] fields) where T : Component
    {
        // Only the first T found is changed. When there are several children, pass the child's own
        // object to reach the others, as the blend test does.
        var c = prefab.GetComponentInChildren<T>(true);
        foreach (var (f, v) in fields) EngineHost.Set(c, f, v);
        return c;
    }

    internal static GameObject Spawn(GameObject prefab, float x = 0, float y = 0)
    {
        // Because the copy is pooled, destroying it and spawning again can return the very same
        // object.
        var go = Pool.Instantiate(prefab);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    internal static void Near(float x, float y, GameObject go, float tolerance = 0.02f)
    {
        Assert.True(Vector3.Distance(new Vector3(x, y, 0), go.transform.position) < tolerance, $"({x}, {y}) != {go.transform.position}");
    }

    [Fact]
    public void EnemiesFollowTheirMovesAndStopWhereTheMovesEnd()
    {
        var uam = Enemy(1, With<UAMMove>());
        Set<UAMMove>(uam, ("initialVelocity", 1f), ("acceleration", 2f), ("direction", Vector3.right));
        var path = Enemy(1, With<PathMove>());
        Set<PathMove>(path).Path = new[] { new Vector3(1, 0, 0), new Vector3(1, 1, 0) };
        var circle = Enemy(1, With<CircularMove>());
        Set<CircularMove>(circle, ("anglePiMultiplier", 1f));
        var fourier = Enemy(1, With<FourierMove>());
        Set<FourierMove>(fourier, ("speed", 1f), ("scale", Vector2.one), ("xParams", new[] { new Vector2(1, 0) }), ("yParams", new Vector2[0]));
        var random = Enemy(1, With<FourierMove>());
        Set<FourierMove>(random, ("randomized", true), ("randomDepth", new Vector2(1.2f, 2.4f)));
        GameObject a = Spawn(uam), p = Spawn(path), c = Spawn(circle), f = Spawn(fourier), e = Spawn(Enemy(1, With<EscapeMove>()), 1);
        Spawn(random);

        RunFor(1);
        // Uniform acceleration from 1 u/s at 2 u/s² gives x = 1·1 + ½·2·1² = 2.
        Near(2, 0, a, 0.05f);
        var wander = f.transform.position;
        // Escaping from the right goes left, however often the move starts there.
        Assert.True(e.transform.position.x < 1);
        // Restarting the escape at x = 1 still sends it left.
        e.GetComponent<Mover>().ResetMoverToPosition(Vector3.right);
        RunFor(3);
        Assert.True(e.transform.position.x < 1);
        Vector3 pathEnd = p.transform.position, circleEnd = c.transform.position;
        // The path and the circle end at their last points and are still there a second later.
        Near(1, 1, p, 0.2f);
        Near(2, 0, c);
        RunFor(1);
        Assert.Equal(pathEnd, p.transform.position);
        Assert.Equal(circleEnd, c.transform.position);

        // The pool returns the same object, and a respawned Fourier mover retraces its curve:
        // after 1 s it is where it was the first time, away from the origin.
        Pool.Destroy(f);
        Assert.Same(f, Spawn(fourier));
        RunFor(1);
        Assert.NotEqual(Vector3.zero, wander);
        Assert.Equal(wander, f.transform.position);
    }

    [Fact]
    public void TargetedObjectivesReachTheirTargetAndCallBack()
    {
        var line = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
        var byTime = Enemy(1, With<PositionOverTimeMove>(typeof(TargetedMoveObjective)));
        Set<PositionOverTimeMove>(byTime, ("posX", line), ("posY", line));
        var byDistance = Enemy(1, With<VelocityOverDistanceMove>(typeof(TargetedMoveObjective)));
        Set<VelocityOverDistanceMove>(byDistance, ("velocity", new AnimationCurve(new Keyframe(0, 1))));
        var relative = Enemy(1, With<PositionOverTimeMove>(typeof(TargetedMoveObjective)));
        Set<PositionOverTimeMove>(relative, ("posX", line), ("posY", line)).relative = true;

        foreach (var prefab in new[] { byTime, byDistance, relative })
        {
            // With no start objective nothing moves until Activate. The Mover's speed of 2 sets
            // the pace.
            Set<Mover>(prefab, ("startObjective", null), ("speed", 2f));
            var enemy = Spawn(prefab, 1);
            var calls = 0;
            var objective = enemy.GetComponentInChildren<TargetedMoveObjective>();
            // The relative target (1, 1) is an offset from the spawn point (1, 0), so all three
            // moves aim at (2, 1).
            objective.SetTargetPosition(prefab == relative ? Vector3.one : new Vector3(2, 1, 0), () => calls++);
            objective.Activate();
            RunFor(0.5f);
            // The callback has not fired after 0.5 s. By 2 s, once the target is reached, it has
            // run at least once.
            Assert.Equal(0, calls);
            RunFor(1.5f);
            Near(2, 1, enemy, 0.1f);
            Assert.True(calls > 0);
        }
    }

    [Fact]
    public void SwitchingObjectivesBlendsTheOldMovesOut()
    {
        var prefab = Enemy(1, With<UAMMove>(), With<UAMMove>());
        var moves = prefab.GetComponentsInChildren<UAMMove>(true);
        for (int i = 0; i < 2; i++) Set<UAMMove>(moves[i].gameObject, ("initialVelocity", 1f), ("direction", i == 0 ? Vector3.right : Vector3.up));
        // The blend time belongs to the objective being switched to.
        prefab.GetComponentsInChildren<MoveObjective>(true)[1].blendTime = 0.5f;

        var enemy = Spawn(prefab);
        RunFor(1);
        enemy.GetComponentsInChildren<MoveObjective>()[1].Activate();
        // The new upward move runs at full speed from its first frame, which gives y = 0.5.
        RunFor(0.5f);
        // The old 1 unit/s fades out linearly: a quarter unit over half a second.
        Near(1.25f, 0.5f, enemy);
        RunFor(0.5f);
        Near(1.25f, 1, enemy);
        // When the blend ends the old move is disabled, so x stays at 1.25.
        Assert.False(enemy.GetComponentsInChildren<UAMMove>(true)[0].enabled);
    }

    [Fact]
    public void SpeedFactorScalesLateralAndVelocityOverTimeMoves()
    {
        var lateral = Enemy(2, With<LateralMove>());
        // The horizontal amplitude is fixed at 2 by an equal range, and there is no vertical
        // amplitude.
        Set<LateralMove>(lateral, ("horizontalAmplitudeRange", new Vector2(2, 2)), ("verticalAmplitudeRange", Vector2.zero));
        GameObject l = Spawn(lateral, -5), v = Spawn(Enemy(2, With<VelocityOverTimeMove>()));
        RunFor(0.5f);
        // The 2-unit leg takes 1 s, not 2 (its first frame picks the point).
        Near(-5 + 2 * 29 / 60f, 0, l);
        RunFor(0.5f);
        // The velocity curve (0 to 1 over a second) runs twice as fast: 0.75 units, not 0.5.
        Assert.InRange(v.transform.position.x, 0.74f, 0.78f);
    }

    [Fact]
    public void TeleporterHandsObjectsToItsOutPortalAtTheSameOffset()
    {
        var portal = Make("in");
        portal.transform.position = new Vector3(10, 0, 0);
        // The out portal sits at (0, 5, 0), 10 to the left of and 5 above the in portal at (10, 0,
        // 0).
        Add<Teleporter>(portal, ("outPortalTransform", new GameObject("out") { transform = { position = new Vector3(0, 5, 0) } }.transform));
        var prefab = Enemy(1, With<UAMMove>());
        prefab.AddComponent<Teleport>();
        prefab.AddComponent<BoxCollider>();
        Set<UAMMove>(prefab, ("initialVelocity", 1f), ("acceleration", 60f), ("direction", Vector3.right));
        GameObject byTrigger = Spawn(prefab, 11, 1), byCollision = Spawn(prefab, 9), rock = Make("rock", typeof(BoxCollider));
        RunFor(1);

        var x = byTrigger.transform.position.x;
        EngineHost.Trigger(portal, byTrigger);
        // Trigger and collision contacts both teleport, and each object keeps its offset from the
        // in portal. byCollision spawned 2 units behind, so it lands at x − 12.
        EngineHost.Collide(portal, byCollision);
        EngineHost.Trigger(portal, rock);
        Near(x - 10, 6, byTrigger, 1e-4f);
        Near(x - 12, 5, byCollision, 1e-4f);
        // The rock has no Teleport component, so it stays put.
        Assert.Equal(Vector3.zero, rock.transform.position);
        // Its moves restart there: the speed gained before is lost.
        Step();
        // This is one 1/60 s frame of the restarted move. The 1 u/s initial velocity rises by that
        // frame's share of 60 u/s² to 2 u/s, covering 2/60.
        Near(x - 10 + 2 / 60f, 6, byTrigger, 1e-4f);
    }
}
