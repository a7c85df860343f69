using System;
using UnityEngine;
using Xunit;

public class MoverTests : SceneTest
{
    // An enemy prefab: a Mover on the root (starting the first objective), one child per objective.
    internal static GameObject Enemy(float speedFactor, params Type[][] objectives)
    {
        var root = Make("enemy");
        var mover = Add<Mover>(root, ("speedFactor", speedFactor));
        foreach (var comps in objectives)
        {
            var child = Make("objective", comps);
            child.transform.SetParent(root.transform, false);
            child.SetActive(true);
        }
        EngineHost.Set(mover, "startObjective", root.GetComponentInChildren<MoveObjective>(true));
        return root;
    }

    internal static T Set<T>(GameObject prefab, params (string, object)[] fields) where T : Component
    {
        var m = prefab.GetComponentInChildren<T>(true);
        foreach (var (f, v) in fields) EngineHost.Set(m, f, v);
        return m;
    }

    internal static GameObject Spawn(GameObject prefab, Vector3 at)
    {
        var go = Pool.Instantiate(prefab);
        go.transform.position = at;
        return go;
    }

    internal static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.02f)
    {
        Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, got {actual}");
    }

    static Type[] With<T>() { return new[] { typeof(MoveObjective), typeof(T) }; }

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

        GameObject a = Spawn(uam, Vector3.zero), p = Spawn(path, Vector3.zero), c = Spawn(circle, Vector3.zero), f = Spawn(fourier, Vector3.zero);
        RunFor(1);
        Near(new Vector3(2, 0, 0), a.transform.position, 0.05f);
        var wander = f.transform.position;
        Assert.NotEqual(Vector3.zero, wander);

        RunFor(3);
        Vector3 pathEnd = p.transform.position, circleEnd = c.transform.position;
        Assert.True(Vector3.Distance(new Vector3(1, 1, 0), pathEnd) < 0.2f);
        Near(new Vector3(2, 0, 0), circleEnd);
        RunFor(1);
        Assert.Equal(pathEnd, p.transform.position);
        Assert.Equal(circleEnd, c.transform.position);

        Pool.Destroy(f);
        Assert.Same(f, Spawn(fourier, Vector3.zero));
        RunFor(1);
        Near(wander, f.transform.position, 1e-4f);
    }

    [Fact]
    public void TargetedObjectivesReachTheirTargetAndCallBack()
    {
        var line = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
        var byTime = Enemy(1, new[] { typeof(TargetedMoveObjective), typeof(PositionOverTimeMove) });
        Set<PositionOverTimeMove>(byTime, ("posX", line), ("posY", line));
        var byDistance = Enemy(1, new[] { typeof(TargetedMoveObjective), typeof(VelocityOverDistanceMove) });
        Set<VelocityOverDistanceMove>(byDistance, ("velocity", new AnimationCurve(new Keyframe(0, 1))));

        foreach (var prefab in new[] { byTime, byDistance })
        {
            Set<Mover>(prefab, ("startObjective", null), ("speed", 2f));
            var enemy = Spawn(prefab, Vector3.zero);
            var calls = 0;
            var objective = enemy.GetComponentInChildren<TargetedMoveObjective>();
            objective.SetTargetPosition(new Vector3(2, 1, 0), () => calls++);
            objective.Activate();
            RunFor(0.5f);
            Assert.Equal(0, calls);
            RunFor(1.5f);
            Near(new Vector3(2, 1, 0), enemy.transform.position, 0.1f);
            Assert.True(calls > 0);
        }
    }

    [Fact]
    public void SwitchingObjectivesBlendsTheOldMovesOut()
    {
        var prefab = Enemy(1, With<UAMMove>(), With<UAMMove>());
        var moves = prefab.GetComponentsInChildren<UAMMove>(true);
        EngineHost.Set(moves[0], "initialVelocity", 1f);
        EngineHost.Set(moves[0], "direction", Vector3.right);
        EngineHost.Set(moves[1], "initialVelocity", 1f);
        EngineHost.Set(moves[1], "direction", Vector3.up);
        prefab.GetComponentsInChildren<MoveObjective>(true)[1].blendTime = 0.5f;

        var enemy = Spawn(prefab, Vector3.zero);
        RunFor(1);
        enemy.GetComponentsInChildren<MoveObjective>()[1].Activate();
        RunFor(0.5f);
        // The old move's 1 unit/s fades out linearly: a quarter unit over half a second.
        Near(new Vector3(1.25f, 0.5f, 0), enemy.transform.position);
        RunFor(0.5f);
        Near(new Vector3(1.25f, 1, 0), enemy.transform.position);
        Assert.False(enemy.GetComponentsInChildren<UAMMove>(true)[0].enabled);
    }

    [Fact]
    public void SpeedFactorScalesLateralAndVelocityOverTimeMoves()
    {
        var lateral = Enemy(2, With<LateralMove>());
        Set<LateralMove>(lateral, ("horizontalAmplitudeRange", new Vector2(2, 2)), ("verticalAmplitudeRange", Vector2.zero));
        GameObject l = Spawn(lateral, new Vector3(-5, 0, 0)), v = Spawn(Enemy(2, With<VelocityOverTimeMove>()), Vector3.zero);
        RunFor(0.5f);
        // The 2-unit leg takes 1 s, not 2 (the first frame picks the point).
        Near(new Vector3(-5 + 2 * 29 / 60f, 0, 0), l.transform.position);
        RunFor(0.5f);
        // The velocity curve (0 to 1 over a second) runs twice as fast: 0.75 units, not 0.5.
        Assert.InRange(v.transform.position.x, 0.74f, 0.78f);
    }

    [Fact]
    public void TeleporterHandsObjectsToItsOutPortalAtTheSameOffset()
    {
        var portal = Make("in");
        portal.transform.position = new Vector3(10, 0, 0);
        var exit = Make("out");
        exit.transform.position = new Vector3(0, 5, 0);
        Add<Teleporter>(portal, ("outPortalTransform", exit.transform));
        var prefab = Enemy(1, With<UAMMove>());
        prefab.AddComponent<Teleport>();
        prefab.AddComponent<BoxCollider>();
        Set<UAMMove>(prefab, ("initialVelocity", 1f), ("acceleration", 60f), ("direction", Vector3.right));
        GameObject byTrigger = Spawn(prefab, new Vector3(11, 1, 0)), byCollision = Spawn(prefab, new Vector3(9, 0, 0));
        var rock = Make("rock", typeof(BoxCollider));
        rock.transform.position = new Vector3(10, 2, 0);
        RunFor(1);

        var x = byTrigger.transform.position.x;
        EngineHost.Trigger(portal, byTrigger);
        EngineHost.Collide(portal, byCollision);
        EngineHost.Trigger(portal, rock);
        Near(new Vector3(x - 10, 6, 0), byTrigger.transform.position, 1e-4f);
        Near(new Vector3(x - 12, 5, 0), byCollision.transform.position, 1e-4f);
        Assert.Equal(new Vector3(10, 2, 0), rock.transform.position);
        // Its moves restart there: the speed gained before is lost.
        Step();
        Near(new Vector3(x - 10 + 2 / 60f, 6, 0), byTrigger.transform.position, 1e-4f);
    }
}
