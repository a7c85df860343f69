/*
 * Exercises the camera rig through the CameraController that Rig builds. The rig's root transform
 * is moved by SetPosition, and its child zoom transform has its local z set by SetZoom, with the
 * camera 10 behind it. Time advances through Step and RunFor, and Near compares the results.
 * Smooth and curve movements are checked halfway, at their end and when replaced mid-flight.
 * Viewport anchors, CameraBounds on a tilted plane, the editor component, build cadence counting
 * and BuildZoomController's cadence-driven zoom are checked against worked values.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest
{
    // A rig at the origin with its zoom transform and, 10 behind it, a camera (800x600, 60 degrees)
    // looking at the plane z = 0.
    static CameraController Rig(out Transform zoom)
    {
        // The 800x600 screen fixes a 4:3 aspect, which the anchor test uses as halfW = halfH ×
        // 4/3.
        EngineHost.SetScreen(800, 600);
        var rig = Make("rig");
        zoom = new GameObject("zoom").transform;
        zoom.SetParent(rig.transform, false);
        var cam = new GameObject("camera", typeof(Camera), typeof(CameraBounds));
        cam.transform.SetParent(zoom, false);
        // The camera sits 10 behind the zoom transform. With a zoom local z of Z, the camera is at
        // z = Z − 10, and its distance to the plane z = 0 is 10 − Z.
        cam.transform.localPosition = new Vector3(0, 0, -10);
        // zoomTransform is given as a field before the rig is activated, so the controller has it
        // from its first frame.
        var controller = Add<CameraController>(rig, ("zoomTransform", zoom));
        rig.SetActive(true);
        return controller;
    }

    /// <summary>
    /// Passes when the two points are closer than tolerance; on failure the message prints both
    /// vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance = 1e-3f)
    {
        Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + " got " + actual);
    }

    [Fact]
    public void MovementsLandWhereAskedOverTheirTimeAndANewTargetReplacesThem()
    {
        var cc = Rig(out var zoom);
        cc.SetPosition(new Vector2(3, 4));
        cc.SetZoom(-5);
        // Without a movement argument, both calls land at once.
        Near(new Vector3(3, 4, 0), cc.transform.position);
        Near(new Vector3(0, 0, -5), zoom.localPosition);

        // A smooth move of 10 along x over 1 s puts the camera near 3 + 5 = 8 at halfway, and the
        // zoom from −5 to −15 near −10. The wider tolerances leave room for the shape of the
        // smoothing.
        cc.SetPosition(new Vector3(13, 4, 0), new CameraSmoothPositioning(1f));
        cc.SetZoom(-15, new CameraSmoothZoom(1f));
        RunFor(0.5f);
        Near(new Vector3(8, 4, 0), cc.transform.position, 0.1f);
        Near(new Vector3(0, 0, -10), zoom.localPosition, 0.3f);
        // 0.55 s more passes the 1 s duration, so both must sit on their targets within the
        // default tolerance.
        RunFor(0.55f);
        Near(new Vector3(13, 4, 0), cc.transform.position);
        Near(new Vector3(0, 0, -15), zoom.localPosition);

        // A curve replaced halfway: the new movement starts where the camera is.
        var curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1.5f), new Keyframe(1, 1));
        // The curve reaches 1.5 halfway, so the move from x = 13 toward 3 overshoots to 13 + 1.5 ×
        // (3 − 13) = −2. The zoom from −15 toward −9 reaches −15 + 1.5 × 6 = −6.
        cc.SetPosition(new Vector3(3, 4, 0), new CameraCurvePositioning(1f, curve));
        cc.SetZoom(-9, new CameraCurveZoom(1f, curve));
        RunFor(0.5f);
        Near(new Vector3(-2, 4, 0), cc.transform.position, 0.05f);
        // The smooth move replaces the curve from (−2, 4) and zoom −6. A quarter second into its
        // 0.5 s puts the camera near (−1, 2) and the zoom near −8, halfway from where the replaced
        // movements stood.
        cc.SetPosition(Vector3.zero, new CameraSmoothPositioning(0.5f));
        cc.SetZoom(-10, new CameraSmoothZoom(0.5f));
        RunFor(0.25f);
        Near(new Vector3(-1, 2, 0), cc.transform.position, 0.1f);
        Near(new Vector3(0, 0, -8), zoom.localPosition, 0.3f);
        // After more than 0.5 s, both replacing movements have ended on their new targets.
        RunFor(0.3f);
        Near(Vector3.zero, cc.transform.position);
        Near(new Vector3(0, 0, -10), zoom.localPosition);
    }

    /// <summary>
    /// Builds an active ViewportAnchor at (5, 5, 1) with the given edges and offsets. A z of 1 lets
    /// the tests check that anchoring keeps the object's depth.
    /// </summary>
    static Transform Anchored(ViewportAnchor.HorizontalAnchor h, ViewportAnchor.VerticalAnchor v, float dx, float dy)
    {
        var go = Make("anchored");
        go.transform.position = new Vector3(5, 5, 1);
        Add<ViewportAnchor>(go, ("horizontalAnchor", h), ("verticalAnchor", v), ("horizontalOffset", dx), ("verticalOffset", dy));
        go.SetActive(true);
        return go.transform;
    }

    [Fact]
    public void ViewportAnchorsFollowTheViewsEdges()
    {
        var cc = Rig(out _);
        var leftBottom = Anchored(ViewportAnchor.HorizontalAnchor.left, ViewportAnchor.VerticalAnchor.bottom, 1, 2);
        var centerMiddle = Anchored(ViewportAnchor.HorizontalAnchor.center, ViewportAnchor.VerticalAnchor.middle, 0.5f, 0);
        var rightTop = Anchored(ViewportAnchor.HorizontalAnchor.right, ViewportAnchor.VerticalAnchor.top, -1, -2);
        var free = Anchored(ViewportAnchor.HorizontalAnchor.none, ViewportAnchor.VerticalAnchor.none, 0, 0);

        // Two views: at the origin 10 from the plane, then at (10, 20) 20 from it.
        foreach (var (at, distance) in new[] { (Vector2.zero, 10f), (new Vector2(10, 20), 20f) })
        {
            cc.SetPosition(at);
            // A zoom of 10 − distance puts the camera at z = −distance, for example zoom −10 for
            // distance 20.
            cc.SetZoom(10 - distance);
            Step();
            // With a 60° vertical field of view, the half height at distance d is d·tan 30°, about
            // 5.77 at d = 10. The half width is that × 4/3, about 7.70.
            float halfH = distance * Mathf.Tan(30 * Mathf.Deg2Rad), halfW = halfH * 4 / 3;
            // Offsets push inward from the edges: +1, +2 from left-bottom and −1, −2 from
            // right-top. The center anchor adds only its 0.5 horizontal offset.
            Near(new Vector3(at.x - halfW + 1, at.y - halfH + 2, 1), leftBottom.position);
            Near(new Vector3(at.x + 0.5f, at.y, 1), centerMiddle.position);
            Near(new Vector3(at.x + halfW - 1, at.y + halfH - 2, 1), rightTop.position);
            // Anchors set to none leave the object where it was placed, whatever the view.
            Near(new Vector3(5, 5, 1), free.position);
        }
    }

    [Fact]
    public void CameraAnchorReadsTheMainCamerasBoundsWhichLieOnTheirPlane()
    {
        var cam = Make("camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(1, 2, -10);
        // The plane is tilted, with normal (0, 0.5, 1) through (0, 0, 2). Corners lying on it show
        // that the bounds follow the configured plane, not a fixed depth.
        var bounds = Add<CameraBounds>(cam, ("planeNormal", new Vector3(0, 0.5f, 1)), ("planePoint", new Vector3(0, 0, 2)));
        cam.SetActive(true);
        Make("anchor", typeof(CameraAnchor)).SetActive(true);
        Step();

        // lastBounds is read by reflection after the step taken with a CameraAnchor active.
        var b = EngineHost.Get<CameraBounds.CameraBounds3D>(bounds, "lastBounds");
        var plane = new Plane(new Vector3(0, 0.5f, 1), new Vector3(0, 0, 2));
        foreach (var corner in new[] { b.topLeft, b.topRight, b.bottomLeft, b.bottomRight })
            Assert.InRange(plane.GetDistanceToPoint(corner), -1e-3f, 1e-3f);
        // Top-left must be above bottom-left and top-right beyond top-left in x, so the corners
        // are not swapped.
        Assert.True(b.topLeft.y > b.bottomLeft.y && b.topRight.x > b.topLeft.x);
    }

    [Fact]
    public void CameraControllerEditorPassesOnlyChangedValues()
    {
        var cc = Rig(out var zoom);
        var go = Make("editor");
        // On its first step, the editor sends both of its values to the controller.
        var editor = Add<CameraControllerEditor>(go, ("cameraPosition", new Vector2(2, 3)), ("cameraZoom", -4f));
        go.SetActive(true);
        Step();
        Near(new Vector3(2, 3, 0), cc.transform.position);
        Near(new Vector3(0, 0, -4), zoom.localPosition);

        cc.SetPosition(new Vector2(9, 9));
        cc.SetZoom(-1);
        // Only the zoom field changes. The controller was moved to (9, 9) meanwhile, so staying
        // there shows the unchanged cameraPosition (2, 3) is not sent again.
        EngineHost.Set(editor, "cameraZoom", -6f);
        Step();
        Near(new Vector3(9, 9, 0), cc.transform.position);
        Near(new Vector3(0, 0, -6), zoom.localPosition);
    }

    [Fact]
    public void BuildCadenceCountsHeightRisesOverTheMeasureTime()
    {
        var manager = GameCoreScene.Manager();
        // Rises in tower height are counted over a 0.5 s window.
        manager.buildReferences = Add<BuildReferences>(manager.gameObject, ("cadenceMeasureTime", 0.5f));
        var input = Make("input", typeof(BuildingInputController));
        input.SetActive(true);
        manager.tower.Height = 1;
        manager.tower.Height = 2;
        // Heights 1, 2, 1: the fall from 2 to 1 is not a rise.
        manager.tower.Height = 1;
        Step(15);
        manager.tower.Height = 3;
        // 6 is three rises (to 1, to 2, to 3) in the 0.5 s window: 3 / 0.5.
        Assert.Equal(6f, input.GetComponent<BuildingInputController>().GetBuildCadence());
        RunFor(0.3f);
        // After 0.3 s more, the earlier rises have left the window and only the rise to 3 remains:
        // 1 / 0.5 = 2.
        Assert.Equal(2f, input.GetComponent<BuildingInputController>().GetBuildCadence());
    }

    [Fact]
    public void BuildZoomFollowsTheCadenceUpToTheLevelsMaximumAndReturnsWhenDisabled()
    {
        Rig(out var zoom);
        var manager = GameCoreScene.Manager();
        manager.buildReferences = Add<BuildReferences>(manager.gameObject);
        // A level length of 10 makes tower height 5 halfway through.
        var level = Add<FixedLevel>(Make("level"), ("length", 10), ("areas", new LevelArea[0]), ("points", new LevelItem[0]));
        var levels = Make("levels");
        Add<LevelController>(levels, ("levels", new[] { level }));
        levels.SetActive(true);
        var input = Make("input", typeof(BuildingInputController));
        input.SetActive(true);
        // 20 is the full zoom and 4 the maxCadence that the later assertions check.
        var bzc = new BuildZoomController(input.GetComponent<BuildingInputController>(), 20f, 4f);
        for (int h = 1; h <= 5; h++) manager.tower.Height = h;

        // Five builds in the last second, but the cadence rises by at most 8 a second.
        Step();
        bzc.UpdateZoom();
        // One update after one step gives 8/60, so a step here is 1/60 s and the rise limit of 8
        // per second applies.
        Assert.Equal(8f / 60, bzc.Cadence, 3);
        // 35 updates in all would give 35 × 8/60 ≈ 4.67, above the limit of 4, which is reached on
        // the 30th update.
        for (int i = 0; i < 34; i++) { Step(); bzc.UpdateZoom(); }
        // Clamped at maxCadence: the whole zoom allowed halfway through the level, 20 x 0.5.
        Assert.Equal(4f, bzc.Cadence);
        Assert.Equal(-10f, zoom.localPosition.z, 3);

        // Disabling sends the zoom back toward 0. It is about −5, halfway, one second later and at
        // 0 after 1.1 s more.
        bzc.SetEnabled(false);
        RunFor(1f);
        bzc.UpdateZoom();
        Step();
        Assert.Equal(-5f, zoom.localPosition.z, 0.3f);
        RunFor(1.1f);
        Assert.Equal(0f, zoom.localPosition.z, 3);

        // The builds are over a second old: the cadence drops at once.
        bzc.SetEnabled(true);
        // Unlike the rise, which is limited to 8 a second, the drop is not slowed.
        bzc.UpdateZoom();
        Assert.Equal(0f, bzc.Cadence);
    }
}
