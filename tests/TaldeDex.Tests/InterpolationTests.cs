/*
 * Drives a colour interpolator, position interpolations and a building notification in
 * quarter-second frames, and checks the exact values they write. The elapsed times below are
 * counts of those 0.25 s steps.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InterpolationTests : SceneTest
{
    [Fact]
    public void ColorInterpolatorFadesAfterItsDelayAndClearRestores()
    {
        var go = Make("label", typeof(Image));
        var image = go.GetComponent<Image>();
        var fade = Add<UIColorInterpolator>(go, ("from", Color.red), ("to", Color.blue), ("time", 1f), ("delay", 0.5f),
            ("interpolationFunctionType", InterpolationFunctionType.SmoothStep));
        go.SetActive(true);

        // One 0.25 s frame is still inside the 0.5 s delay, so the image keeps its untouched
        // white.
        Step(1, 0.25f);
        Assert.Equal(Color.white, image.color);
        Step(2, 0.25f);
        // Three frames make 0.75 s, which is 0.25 s past the delay. SmoothStep gives 3·0.25² −
        // 2·0.25³ = 0.15625, so red moves that far toward blue: r = 0.84375, b = 0.15625.
        Assert.Equal(new Color(0.84375f, 0f, 0.15625f, 1f), image.color);
        Step(4, 0.25f);
        Assert.Equal(Color.blue, image.color);
        // Clear is non-public, so it is reached by reflection. It puts the image back to white.
        typeof(UIColorInterpolator).GetMethod("Clear", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(fade, null);
        Assert.Equal(Color.white, image.color);

        // From the colour showing now, along a curve held at half way.
        fade.enabled = false;
        EngineHost.Set(fade, "interpolateFromCurrent", true);
        EngineHost.Set(fade, "useCustomInterpolationFunction", true);
        EngineHost.Set(fade, "customInterpolationFunction", new AnimationCurve(new Keyframe(0, 0.5f), new Keyframe(1, 0.5f)));
        fade.enabled = true;
        Step(3, 0.25f);
        // Starting from white with the curve held at 0.5, each channel lands half way to blue:
        // (0.5, 0.5, 1).
        Assert.Equal(new Color(0.5f, 0.5f, 1f, 1f), image.color);
    }

    [Fact]
    public void ANewMoveOfATransformTakesOverMidSlide()
    {
        var genie = Make("genie").transform;
        InterpolationController.CreateInterpolation<PositionInterpolation>().Init(genie, Vector3.zero, new Vector3(10, 0, 0), t => t, 1f, 0f, true, null);
        Step(2, 0.25f);
        // The second move starts from where the first left the transform: x = 5 after half of a 1
        // s linear slide.
        InterpolationController.CreateInterpolation<PositionInterpolation>().Init(genie, genie.localPosition, new Vector3(5, 4, 0), t => t, 1f, 0f, true, null);
        Step(1, 0.25f);
        // A quarter of the new move gives y = 1 while x stays 5, so the first move no longer
        // writes the transform.
        Assert.Equal(new Vector3(5, 1, 0), genie.localPosition);
        Step(3, 0.25f);
        Assert.Equal(new Vector3(5, 4, 0), genie.localPosition);
    }

    [Fact]
    public void BuildingNotificationSlidesAndIsRemoved()
    {
        var go = Make("notification");
        Add<GenieBuildingNotification>(go, ("from", new Vector3(0, -2, 0)), ("to", new Vector3(0, 2, 0)), ("interpolationTime", 2f));
        go.SetActive(true);
        Assert.Equal(new Vector3(0, -2, 0), go.transform.localPosition);

        Step(4, 0.25f);
        // After 1 s of the 2 s slide from y −2 to 2, the notification sits at the midpoint.
        Assert.Equal(Vector3.zero, go.transform.localPosition);
        Step(3, 0.25f);
        // Unity's overloaded equality makes a destroyed object compare equal to null. At 1.75 s
        // the object still exists near the top.
        Assert.True(go != null);
        Assert.True(go.transform.localPosition.y > 1.5f);
        Step(1, 0.25f);
        // By 2 s the slide has ended and the object has been destroyed.
        Assert.True(go == null);
    }
}
