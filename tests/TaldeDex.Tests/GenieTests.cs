/*
 * Checks the genie: its stages driven by opened vases, exiting, the colour controller,
 * GenieMover's events and slides, and the camera path of a dropped vase's genie. MakeGenie builds
 * an active genie with a close button, a dialog and, for RegularGenie, an unlock hint, then steps
 * once so it becomes Genie.currentGenie. Open activates a vase of type T and opens it at once.
 * VaseScene adds the drop and genie camera views and a camera rig to a new GameManager.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class GenieTests : SceneTest
{
    /// <summary>An active genie of kind T with its close button and dialog (and unlock hint) shown.</summary>
    static T MakeGenie<T>(out GameObject close, out GameObject hint) where T : Genie
    {
        close = Make("close"); close.SetActive(true);
        hint = Make("hint"); hint.SetActive(true);
        var dialog = Make("dialog"); dialog.SetActive(true);
        var go = Make("genie");
        var genie = Add<T>(go, ("closeButton", close), ("dialog", dialog));
        // unlockHint is set only for RegularGenie; other genies get no hint.
        if (genie is RegularGenie) EngineHost.Set(genie, "unlockHint", hint);
        go.SetActive(true);
        // One step lets the genie start, register as current and hide its close button.
        Step();
        return genie;
    }

    static void Open<T>() where T : Vase
    {
        var vase = Add<T>(Make("vase"));
        vase.gameObject.SetActive(true);
        vase.Open();
    }

    [Fact]
    public void FirstVaseStageAdvancesOnACoinsVaseOnly()
    {
        var genie = MakeGenie<RegularGenie>(out var close, out var hint);
        Assert.Same(genie, Genie.currentGenie);
        Assert.False(close.activeSelf);

        // A reward vase is not a coins vase, so the hint stays shown.
        Open<RewardVase>();
        Assert.True(hint.activeSelf);
        // The close button is shown again so the coins vase can be seen hiding it.
        close.SetActive(true);
        Open<CoinsVase>();
        Assert.False(hint.activeSelf);
        Assert.False(close.activeSelf);

        // The stage is done: a later vase reaches no stage.
        hint.SetActive(true);
        Open<CoinsVase>();
        Assert.True(hint.activeSelf);
    }

    [Fact]
    public void ExitAbortsTheStageRaisesOnExitAndRemovesTheGenie()
    {
        var genie = MakeGenie<RegularGenie>(out var close, out var hint);
        int exits = 0;
        genie.OnExit += () => exits++;
        genie.Exit();
        Step();
        Assert.Equal(1, exits);
        // == null is Unity's check for a destroyed object; Assert.Null would test the reference,
        // which is still set.
        Assert.True(genie == null);
        Assert.Null(Genie.currentGenie);
        Open<CoinsVase>();
        // The aborted stage no longer hides the hint.
        Assert.True(hint.activeSelf);
    }

    [Fact]
    public void ColorControllerSetsBaseAndGroundColorsAndRestoresTheZoneColors()
    {
        var sky = Make("sky", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var ground = Make("ground", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var go = Make("colors");
        Add<GameColor>(go, ("skyRenderers", new[] { sky }), ("groundRenderers", new[] { ground }));
        var sets = new[]
        {
            new GameColor.SimpleGameColors { sky = Color.blue, ground = Color.green },
            new GameColor.SimpleGameColors { sky = Color.red, ground = Color.yellow },
        };
        var controller = Add<GameColorController>(go, ("colors", sets), ("groundColors", new[] { Color.cyan }));
        go.SetActive(true);
        Step();

        controller.SetColor(1);
        Assert.Equal((Color.red, Color.yellow), (sky.color, ground.color));
        // Index 2 is past the two colour sets, so the colours stay and a warning is logged.
        controller.SetColor(2);
        Assert.Equal((Color.red, Color.yellow), (sky.color, ground.color));
        Assert.Contains(EngineHost.Logs, l => l.type == LogType.Warning && l.message.Contains("index out of range: 2"));

        // Ground colour 0 (cyan) replaces only the ground. RestoreColor brings back the ground of
        // the set chosen last.
        controller.SetGroundColor(0);
        Assert.Equal((Color.red, Color.cyan), (sky.color, ground.color));
        controller.RestoreColor();
        Assert.Equal((Color.red, Color.yellow), (sky.color, ground.color));
    }
    [Theory]
    [InlineData(typeof(IntroState), "enter")]
    [InlineData(typeof(ContinueState), "continue")]
    [InlineData(typeof(GameOverState), "game over")]
    public void GenieMoverSlidesByTheStateAtStartAndOnTheGenieEvents(System.Type state, string first)
    {
        var manager = GameCoreScene.Manager();
        // The state is assigned directly, without ChangeState, so only the mover's start reads it.
        manager.gameState = (GameState)System.Activator.CreateInstance(state);
        var go = Make("genie");
        Add<Genie>(go, ("closeButton", Make("close")), ("dialog", Make("dialog")));
        var mover = Add<GenieMover>(go);
        var seen = new List<string>();
        // Each mover event records its name, in firing order.
        foreach (var (evt, name) in new[] { ("OnEnter", "enter"), ("OnExit", "exit"), ("OnVaseOpened", "vase"), ("OnContinue", "continue"), ("OnGameOver", "game over"), ("OnRewardAppear", "reward") })
            EngineHost.Get<UnityEvent>(mover, evt).AddPersistentListener(() => seen.Add(name));
        // The continue slide moves the genie for real.
        var move = System.Activator.CreateInstance(typeof(GenieMover).GetNestedType("GenieMovement", BindingFlags.NonPublic));
        move.GetType().GetField("position").SetValue(move, new Vector3(0f, 5f, 0f));
        EngineHost.Set(mover, "continueMovement", move);
        EngineHost.Get<UnityEvent>(mover, "OnContinue").AddPersistentListener(mover.DoContinueMovement);
        // The genie starts at y −5, so y 5 after the slide shows it moved.
        EngineHost.Set(mover, "initialPosition", new Vector3(0f, -5f, 0f));
        go.SetActive(true);
        Step();
        Assert.Equal(new[] { first }, seen);

        seen.Clear();
        Open<RewardVase>();
        Open<Vase>();
        manager.ChangeState<ContinueState>();
        RunFor(1.1f);
        Assert.Equal(5f, go.transform.localPosition.y, 3);
        manager.ChangeState<GameOverState>();
        go.GetComponent<Genie>().Exit();
        Step();
        // This vase opens after the genie has exited and records nothing.
        Open<Vase>();
        Assert.Equal(new[] { "vase", "continue", "reward", "game over", "exit" }, seen);
    }

    [Fact]
    public void SettingsScreenClosesTheGeniesDialogWhenEntered()
    {
        MakeGenie<Genie>(out _, out _);
        var dialog = EngineHost.Get<GameObject>(Genie.currentGenie, "dialog");
        // Adding the settings screen to the canvas is enough to hide the current genie's dialog.
        ScreenCanvas.AddScreen(Make("settings", typeof(SettingsScreen)).GetComponent<SettingsScreen>());
        Assert.False(dialog.activeSelf);
    }

    /// <summary>The GameManager with the drop and genie views, and a camera rig.</summary>
    static (GameManager, CameraController) VaseScene()
    {
        var manager = GameCoreScene.Manager();
        var drop = Add<VaseDropReferences>(Make("drop"));
        drop.cameraReference = Make("dropView").transform;
        // The drop view at (0, 10, 0) and the genie view at (5, 0, 0) are told apart by position
        // in the dropped-vase test.
        drop.cameraReference.position = new Vector3(0f, 10f, 0f);
        drop.cameraZoom = 3f;
        var genie = Add<GenieReferences>(Make("genieRefs"));
        genie.cameraReference = Make("genieView").transform;
        genie.cameraReference.position = new Vector3(5f, 0f, 0f);
        genie.cameraZoom = 1f;
        manager.vaseDropReferences = drop;
        manager.genieReferences = genie;
        var rig = Make("rig");
        var zoom = Make("zoom");
        zoom.transform.parent = rig.transform;
        var cam = Add<CameraController>(rig, ("zoomTransform", zoom.transform));
        rig.SetActive(true); zoom.SetActive(true);
        return (manager, cam);
    }

    [Fact]
    public void DroppedVaseGenieShowsTheDropThenTheGenieViewAndHandsBackToDefence()
    {
        var (manager, cam) = VaseScene();
        manager.ChangeState<BuildState>();
        // The drop flag is static, and creating the DroppedVaseGenie clears it.
        BuildState.dropVase = true;
        var sky = Make("sky", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        var colors = Make("colors");
        Add<GameColor>(colors, ("skyRenderers", new[] { sky }), ("waveColors", new GameColor.SimpleGameColors { sky = Color.red }));
        // With this WaveRed area and the tower at height 4, red is the sky colour expected after
        // the genie leaves.
        var area = new LevelArea(LevelItem.Type.WaveRed, 2, 4);
        Add<LevelController>(colors, ("levels", new[] { Add<FixedLevel>(Make("level"), ("length", 10), ("areas", new[] { area }), ("points", new LevelItem[0])) }));
        colors.SetActive(true);
        manager.tower.Height = 4;
        Step();
        // Magenta is set after the step, so red at the end can only come from the zone colours
        // being restored.
        sky.color = Color.magenta;

        var genie = MakeGenie<DroppedVaseGenie>(out var close, out _);
        Assert.False(BuildState.dropVase);
        // After 2.5 s the camera sits on the drop view and the close button shows; 0.6 s later the
        // button is hidden.
        RunFor(2.5f);
        Assert.True(close.activeSelf);
        Assert.Equal(0f, Vector3.Distance(cam.transform.position, new Vector3(0f, 10f, 0f)), 2);
        RunFor(0.6f);
        Assert.False(close.activeSelf);

        // Opening a vase moves the camera to the genie view within 2.5 s.
        Open<Vase>();
        RunFor(2.5f);
        Assert.Equal(0f, Vector3.Distance(cam.transform.position, new Vector3(5f, 0f, 0f)), 2);

        // Exit hands the game back to DefendState.
        genie.Exit();
        Assert.IsType<DefendState>(manager.gameState);
        Assert.Equal(Color.red, sky.color); // the wave zone's colours
    }
}
