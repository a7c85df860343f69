/*
 * Runs the movement components for set spans of time and checks where they end up. Near compares
 * vectors within a distance tolerance. Covered here: spinning and levitation under game and
 * unscaled time, easing and spring followers, a noise-free rigidbody mover, cloud wrapping inside
 * an area, a canvas element placed over a world point, and random points in the enemy flight area.
 */
using UnityEngine;
using Xunit;

public class MotionTests : SceneTest
{
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void RotationsTurnWithGameTimeAndLevitationFloatsInUnscaledTime()
    {
        var go = Make("spinner");
        Add<Rotation>(go).rotationVelocity = new Vector3(0, 0, 90);
        var orbit = Make("orbit");
        // At π/2 rad/s on a radius of 2, one second is a quarter turn, ending at (0, 2, 0).
        Add<SimpleRotation>(orbit, ("radius", 2f)).rotationSpeed = Mathf.PI / 2;
        var floater = Make("floater");
        floater.transform.localPosition = new Vector3(1, 1, 0);
        // Equal minimum and maximum fix the amplitude at 2 and the frequency at π/2. After 1 s the
        // offset is 2·sin(π/2) = 2, giving (1, 3, 0).
        Add<Levitation>(floater, ("minAmp", 2f), ("maxAmp", 2f), ("minFreq", Mathf.PI / 2), ("maxFreq", Mathf.PI / 2));
        go.SetActive(true); orbit.SetActive(true); floater.SetActive(true);

        RunFor(1f);
        Assert.Equal(90f, go.transform.localEulerAngles.z, 2);
        Near(new Vector3(0, 2, 0), orbit.transform.localPosition);
        Near(new Vector3(1, 3, 0), floater.transform.localPosition);

        // With time scale at 0 the rotation stays at 90°, but levitation keeps running on unscaled
        // time. At 2 s its offset is 2·sin(π) = 0, which puts it back at (1, 1, 0).
        Time.timeScale = 0f;
        RunFor(1f);
        Assert.Equal(90f, go.transform.localEulerAngles.z, 2);
        Near(new Vector3(1, 1, 0), floater.transform.localPosition);
    }

    [Fact]
    public void FollowersEaseTrailAndSpringTowardsTheirTargets()
    {
        var target = Make("target");
        target.transform.position = new Vector3(4, 0, 0);
        target.SetActive(true);
        var follower = Make("follower");
        var follow = Add<TransformFollow>(follower);
        follow.Target = target.transform;
        // Slope-1 keys make a straight line from 0 to 1. The follower is therefore halfway to x =
        // 4 after 0.25 s of its 0.5 s.
        follow.Curve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
        follow.InterpolationTime = 0.5f;
        var spitter = Make("section");
        Add<SpitterSection>(spitter, ("targetTransform", target.transform), ("springDamping", 40f));
        var parent = Make("parent");
        var trail = Make("trail");
        trail.transform.SetParent(parent.transform, false);
        Add<DelayedFollowParent>(trail, ("delay", 0.5f));
        trail.SetActive(true);
        follower.SetActive(true); spitter.SetActive(true); parent.SetActive(true);

        RunFor(0.25f);
        Near(new Vector3(2, 0, 0), follower.transform.position, 0.01f);
        // Moving the parent leaves the delayed child behind in local space. It drifts back to the
        // parent's origin within the next quarter second.
        parent.transform.localPosition += new Vector3(3, 0, 0);
        Step();
        Near(new Vector3(-0.5f, 0, 0), trail.transform.localPosition);
        RunFor(0.25f);
        Near(new Vector3(4, 0, 0), follower.transform.position);
        Near(Vector3.zero, trail.transform.localPosition);
        RunFor(3f);
        // The spring section settles within 0.05 of the target after 3 s.
        Near(new Vector3(4, 0, 0), spitter.transform.position, 0.05f);
    }

    [Fact]
    public void NoisyRigidbodyKeepsItsSpawnVelocityOnAStraightLine()
    {
        var prefab = Make("bird", typeof(NoisyULMRigidbody));
        // Zero noise radius and zero growth leave only the spawn velocity, so the path is a
        // straight line.
        EngineHost.Set(prefab.GetComponent<NoisyULMRigidbody>(), "initialNoiseRadius", 0f);
        EngineHost.Set(prefab.GetComponent<NoisyULMRigidbody>(), "noiseRadiusIncrementSpeed", 0f);
        var go = Pool.Instantiate(prefab);
        var rb = go.GetComponent<Rigidbody>();
        rb.velocity = new Vector3(2, 1, 0);
        Step();
        var start = go.transform.position;
        // While it is live the body is kinematic. After 1 s it has moved exactly one second of its
        // (2, 1, 0) velocity.
        Assert.True(rb.isKinematic);

        RunFor(1f);
        Near(start + new Vector3(2, 1, 0), go.transform.position);

        Pool.Destroy(go);
        // Returning it to the pool hands the body back to physics with no velocity.
        Assert.False(rb.isKinematic);
        Assert.Equal(Vector3.zero, rb.velocity);
    }

    [Fact]
    public void CloudsWrapInsideTheirAreaAndSlotsStayFlat()
    {
        var reference = Make("reference");
        reference.transform.position = new Vector3(100, 0, 0);
        reference.SetActive(true);
        var clouds = Make("clouds");
        var mng = Add<CloudsMng>(clouds);
        mng.AreaReference = reference.transform;
        // Positions outside the 10×10 area around the reference are shifted by a whole width or
        // height.
        mng.Area = new Area3D { size = new Vector3(10, 10, 1) };
        var right = Make("right", typeof(CloudSlot));
        right.transform.SetParent(clouds.transform, false);
        right.transform.position = new Vector3(106, 0, 3);
        var low = Make("low");
        low.transform.SetParent(clouds.transform, false);
        low.transform.position = new Vector3(100, -6, 0);
        right.SetActive(true); low.SetActive(true); clouds.SetActive(true);

        Step();
        // x = 106 lies past the right side and moves left by 10 to 96. The slot's z of 3 is
        // flattened to 0.
        Near(new Vector3(96, 0, 0), right.transform.position);
        // y = −6 lies below the area and moves up by 10 to 4.
        Near(new Vector3(100, 4, 0), low.transform.position);
    }

    [Fact]
    public void FollowIngameObjectPutsAWorldPointOnTheCanvas()
    {
        var cam = Make("camera", typeof(Camera));
        cam.transform.position = new Vector3(0, 0, -10);
        cam.SetActive(true);
        var target = Make("bird");
        target.SetActive(true);
        var canvas = Make("canvas", typeof(Canvas));
        var label = Make("label", typeof(RectTransform));
        label.transform.SetParent(canvas.transform, false);
        var follow = Add<FollowIngameObject>(label, ("uiOffset", new Vector2(10, 0)));
        label.SetActive(true); canvas.SetActive(true);
        // The follower stays disabled until Setup gives it a target.
        Assert.False(follow.enabled);

        follow.Setup(target.transform);
        // A target at the origin maps to the canvas centre, (540, 960) on this 1080×1920 canvas,
        // plus the 10-unit x offset.
        Near(new Vector3(550, 960, 0), label.transform.position);
        Assert.True(follow.enabled);

        // This is half the view width 10 units from the camera. The 60° vertical field of view
        // gives a half-height of 10·tan 30°, scaled by the 1080/1920 aspect.
        float halfWidth = 10f * Mathf.Tan(30f * Mathf.Deg2Rad) * 1080f / 1920f;
        target.transform.position = new Vector3(halfWidth, 0, 0);
        Step();
        // A target at the right edge of the view maps to x = 1080, plus the offset.
        Near(new Vector3(1090, 960, 0), label.transform.position, 0.01f);

        follow.Setup(null);
        Assert.False(follow.enabled);
    }

    [Fact]
    public void FlightAreaGivesRandomPointsInsideAndEitherSideOfAnX()
    {
        var go = Make("area");
        go.transform.position = new Vector3(10, 5, 0);
        var area = Add<EnemiesFlightArea>(go, ("gameArea", new Area3D { size = new Vector3(8, 4, 2), pivot = new Vector3(0.5f, 0, 0) }));
        go.SetActive(true);
        // A fixed seed makes the 50 draws the same on every run.
        var rnd = new System.Random(3);

        for (int i = 0; i < 50; i++)
        {
            Assert.True(area.Contains(area.GetRndAreaPosition(rnd)));
            var left = area.GetRndAreaPositionToLeft(15f, rnd);
            Assert.True(area.Contains(left) && left.x <= 15f);
            var right = area.GetRndAreaPositionToRight(15f, rnd);
            Assert.True(area.Contains(right) && right.x >= 15f);
            // A split at −50, left of the whole area, still yields a point inside.
            Assert.True(area.Contains(area.GetRndAreaPositionToLeft(-50f, rnd)));
        }
        // The split at 15 falls inside the area, while 18.5 lies beyond it.
        Assert.False(area.Contains(new Vector2(18.5f, 5f)));
        Assert.Same(area, EnemiesFlightArea.Instance);
    }
}
