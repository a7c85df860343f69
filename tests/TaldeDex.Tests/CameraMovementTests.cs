/*
 * Drives camera positioning, zoom, following and shake objects on a bare "camera" transform, one
 * Step then one update per frame, and checks where the transform ends up. The expected values take
 * each Step as 1/60 s: a 0.5 s move is halfway after 15 frames and done after 31.
 */
using UnityEngine;
using Xunit;

public class CameraMovementTests : SceneTest
{
    readonly Transform cam;

    public CameraMovementTests()
    {
        var go = Make("camera");
        go.SetActive(true);
        cam = go.transform;
    }

    /// <summary>Runs frames, updating the movement once a frame as the camera controller does.</summary>
    static void Drive(ICameraMovement movement, int frames)
    {
        for (int i = 0; i < frames; i++) { Step(); movement.UpdateCameraPosition(); }
    }

    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        // The failure message prints both vectors through Vector3.ToString, to one decimal.
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void PositioningIsInstantSmoothOrAlongACurve()
    {
        var target = new Vector3(4, 2, 0);
        new CameraInstantPositioning().SetTargetPosition(cam, target);
        // Assert.Equal goes through Vector3.Equals, exact per component, not the == with its 1e-5
        // tolerance.
        Assert.Equal(target, cam.localPosition);

        cam.localPosition = Vector3.zero;
        var smooth = new CameraSmoothPositioning(0.5f);
        smooth.SetTargetPosition(cam, target);
        Drive(smooth, 15);
        Near(target * 0.5f, cam.localPosition);
        Assert.False(smooth.IsDone());
        Drive(smooth, 16);
        Assert.True(smooth.IsDone());

        cam.localPosition = Vector3.zero;
        // The curve peaks at 1.5 halfway, so after 15 of the 30 frames the camera sits at 1.5
        // times the target, (6, 3, 0), before settling on it.
        var overshoot = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(0.5f, 1.5f, 0, 0), new Keyframe(1, 1, 0, 0));
        var curve = new CameraCurvePositioning(0.5f, overshoot);
        curve.SetTargetPosition(cam, target);
        Drive(curve, 15);
        Near(target * 1.5f, cam.localPosition, 0.01f);
        Drive(curve, 20);
        Near(target, cam.localPosition);
    }

    [Fact]
    public void ZoomMovesAlongItsDirection()
    {
        var back = Vector3.back;
        var instant = new CameraInstantZoom();
        instant.SetTargetZoom(cam, back, 10f, 0f);
        // Instant zoom places the camera at direction times zoom: back times 10 is (0, 0, -10).
        Assert.Equal(new Vector3(0, 0, -10), cam.localPosition);
        Assert.True(instant.IsDone());

        var smooth = new CameraSmoothZoom(0.5f);
        smooth.SetTargetZoom(cam, back, 20f, 10f);
        Drive(smooth, 15);
        // Halfway through 0.5 s from zoom 10 to 20 gives 15; the last argument is the number of
        // decimal places compared.
        Assert.Equal(15f, smooth.CurrentZoom, 2);
        Near(new Vector3(0, 0, -15), cam.localPosition, 0.01f);

        var curve = new CameraCurveZoom(0.5f, AnimationCurve.Linear(0, 0, 1, 1));
        curve.SetTargetZoom(cam, back, 30f, 20f);
        Drive(curve, 31);
        Assert.Equal(30f, curve.CurrentZoom, 3);

        var damp = new CameraSmoothDampZoom(0.3f);
        damp.SetTargetZoom(cam, back, 5f, 30f);
        Drive(damp, 6);
        Assert.False(damp.IsDone());
        // After 6 frames, 0.1 s of a 0.3 s smooth time, the zoom lies between 30 and 5 but has not
        // arrived.
        Assert.InRange(damp.CurrentZoom, 5.1f, 29.9f);
        Drive(damp, 180);
        Assert.True(damp.IsDone());
        Assert.True(damp.IsDone(0.01f));
        Near(new Vector3(0, 0, -damp.CurrentZoom), cam.localPosition);
    }

    [Fact]
    public void FollowingClosesInOnTheTarget()
    {
        var target = Make("target").transform;
        target.position = new Vector3(10, 0, 0);
        var smooth = new CameraSmoothFollowing(2f, 2f, 5f);
        smooth.SetTargetTransform(cam, target);
        Drive(smooth, 1);
        // One frame closes half of the 10-unit gap; the loop then checks x never passes the target
        // at 10.
        Near(new Vector3(5, 0, 0), cam.localPosition);
        for (int i = 0; i < 180; i++)
        {
            Drive(smooth, 1);
            Assert.True(cam.localPosition.x <= 10f);
        }
        Near(target.position, cam.localPosition, 0.05f);

        cam.localPosition = Vector3.zero;
        var spring = new CameraSpringFollowing(8f, 4f, 16f);
        spring.SetTargetTransform(cam, target);
        Drive(spring, 10);
        Assert.False(spring.IsDone());
        Drive(spring, 600);
        Assert.True(spring.IsDone());
    }

    [Fact]
    public void ShakeDecaysOnTopOfThePositionUntilDone()
    {
        var shake = new CameraShake(new Vector3(1, 0.5f, 0), new Vector3(2, 2, 2), new Vector3(4, 4, 4));
        shake.SetTransform(cam);
        var basePos = new Vector3(3, 3, -10);
        float biggest = 0f;
        for (int i = 1; i <= 60; i++)
        {
            // Resetting each frame makes the offset the shake's alone for that one update, added
            // on top of whatever position is there.
            cam.localPosition = basePos;
            Drive(shake, 1);
            var offset = cam.localPosition - basePos;
            // The bound eases as exp(-4t) and stops shrinking at frame 38, when the shake counts
            // as done: about 0.936 at frame 1, about 0.079 from frame 38 on.
            float t = Mathf.Min(i, 38) / 60f;
            Assert.True(Mathf.Abs(offset.x) <= Mathf.Exp(-4f * t) + 1e-4f, $"frame {i}: {offset.x}");
            Assert.Equal(0f, offset.z);
            biggest = Mathf.Max(biggest, Mathf.Abs(offset.x));
            Assert.Equal(i >= 38, shake.IsDone());
        }
        Assert.True(biggest > 0.3f);
        // After frame 60 the shake adds nothing, so the camera is back at the base position.
        Assert.Equal(basePos, cam.localPosition);
    }
}
