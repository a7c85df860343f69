/*
 * Tests the screen stack and the UI pieces that drive it. AddScreen puts a clone of a prefab on
 * top, while RemoveScreen and GoBack pop it. Each change calls the enter, show, focus, hide,
 * unfocus and exit hooks in a fixed order, which LogScreen records, and the current screen is
 * reported by its prefab. Further tests cover the store button during transitions, the pause rules
 * of switch buttons and the main screen, swipe gestures with their thresholds and lock, and
 * components that follow whichever screen is current.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

/// <summary>A screen that writes down its hooks, by the name of its prefab.</summary>
public class LogScreen : ScreenCanvas
{
    /// <summary>
    /// The log is static and shared by every instance; the test constructor clears it.
    /// </summary>
    public static readonly List<string> Log = new List<string>();
    /// <summary>
    /// Entries use the prefab's name, so a clone logs under its prefab's name.
    /// </summary>
    void Add(string hook) { Log.Add(prefab.name + " " + hook); }
    protected override void OnEnter(Vector2 dir) { Add("enter"); }
    protected override void OnExit(Vector2 dir) { Add("exit"); }
    protected override void OnShow(bool fromEnter) { Add(fromEnter ? "showE" : "show"); }
    protected override void OnHide(bool toExit) { Add(toExit ? "hideX" : "hide"); }
    protected override void OnFocus() { Add("focus"); }
    protected override void OnUnfocus() { Add("unfocus"); }
}

public class ScreenTests : SceneTest
{
    public ScreenTests() { LogScreen.Log.Clear(); }

    static T Prefab<T>(string name) where T : Component { return Make(name, typeof(T)).GetComponent<T>(); }
    /// <summary>
    /// The current screen is reported as a prefab, so the tests compare it with the prefabs, not
    /// the instances.
    /// </summary>
    static ScreenCanvas Current { get { return ScreenCanvas.GetCurrentScreenCanvasPrefab(); } }

    [Fact]
    public void StackCallsTheHooksInOrderAndKeepsTheCurrentPrefab()
    {
        var a = Prefab<LogScreen>("A");
        var b = Prefab<LogScreen>("B");
        // The button is a child of the prefab, so it is cloned along with the screen.
        var back = EngineHost.CreateInactive("Back", a.transform).AddComponent<Button>();
        back.onClick.AddPersistentListener(a.GoBack); // wired in the prefab to its own screen
        back.gameObject.SetActive(true);
        var switched = new List<ScreenCanvas>();
        GameEventDispatcher.OnStartSwitchScreenCanvas += switched.Add;
        // AddScreen returns the instance; adding B on top hides A's instance.
        var sa = ScreenCanvas.AddScreen(a);
        var sb = ScreenCanvas.AddScreen(b);
        Assert.Equal(b, Current);
        Assert.False(sa.IsVisible);
        // RemoveScreen destroys the top instance, which reads as null after a Step.
        ScreenCanvas.RemoveScreen();
        Step();
        Assert.True(sb == null);
        Assert.Equal(a, Current);
        Assert.True(sa.IsVisible);
        // Clicking the cloned button pops A and leaves the stack empty.
        sa.GetComponentInChildren<Button>().Click();
        Assert.Null(Current);
        // The switch event fires only for the two additions and carries their prefabs.
        Assert.Equal(new[] { a, b }, switched);
        // Traced: pushing B hides and unfocuses A. Popping B calls hideX, unfocus and exit on B,
        // then show without fromEnter, and focus, on A.
        Assert.Equal("A enter,A showE,A focus,A hide,A unfocus,B enter,B showE,B focus,"
            + "B hideX,B unfocus,B exit,A show,A focus,A hideX,A unfocus,A exit", string.Join(",", LogScreen.Log));
    }

    [Fact]
    public void StoreButtonOpensAndClosesTheStoreButNotDuringATransition()
    {
        var main = ScreenCanvas.AddScreen(Prefab<SimpleScreenCanvas>("Main"));
        var store = Prefab<SimpleScreenCanvas>("Store");
        // The panel's scale transition gives the store screen a 0.5 s enter and a 0.5 s exit.
        var panel = EngineHost.CreateInactive("panel", store.transform); // scales in and out in 0.5 s
        panel.SetActive(true);
        var p = new UIObjectTransition.UIObjectTransitionParams { time = 0.5f };
        Add<UIObjectScaleTransition>(panel, ("enterParams", p), ("exitParams", p));
        var button = Make("btn", typeof(Button)).GetComponent<Button>();
        Add<StoreBtn>(button.gameObject, ("storeScreen", store));
        button.gameObject.SetActive(true);
        bool opened = false;
        GameEventDispatcher.OnOpenStoreScreen += open => opened = open;
        Step();
        button.Click();
        // The first click raises the open event with true and starts the entering transition.
        Assert.True(opened && ScreenCanvas.InTransition());
        button.Click(); // entering: nothing
        RunFor(0.6f);
        Assert.False(ScreenCanvas.InTransition());
        Assert.Equal(store, Current);
        Assert.Equal(0f, main.GetComponent<CanvasGroup>().alpha); // faded out below
        // A click on the open store closes it; after 0.3 s the store is still current, and after 1
        // s in all, main is current again.
        button.Click();
        RunFor(0.3f);
        Assert.Equal(store, Current); // still exiting
        RunFor(0.7f);
        Assert.Equal(main.prefab, Current);
        Assert.Equal(1f, main.GetComponent<CanvasGroup>().alpha);
    }

    [Theory]
    [InlineData(true, true, true)]
    [InlineData(true, false, false)]
    [InlineData(false, true, false)]
    public void SwitchButtonPausesOnlyWhenAskedAndPlaying_MainScreenPicksPauseWhilePlaying(bool pauseGame, bool playing, bool paused)
    {
        // GameManager must exist for the pause check; DefendState counts as playing.
        Make("gm", typeof(GameManager)).SetActive(true);
        if (playing) GameManager.Instance.gameState = new DefendState();
        var screen = Prefab<LogScreen>("S");
        var btn = Make("btn", typeof(Button));
        Add<SwitchScreenCanvasBtn>(btn, ("screen", screen), ("pauseGame", pauseGame));
        btn.SetActive(true);
        Step();
        btn.GetComponent<Button>().Click();
        Assert.Equal(screen, Current);
        // The game pauses, with timeScale at 0, only when pauseGame is set and a game is being
        // played.
        Assert.Equal(paused, GameManager.Instance.Paused);
        Assert.Equal(paused ? 0f : 1f, Time.timeScale);

        var pause = Prefab<LogScreen>("P");
        var main = Add<MainScreen>(Make("M"), ("continueScreen", screen), ("pauseScreen", pause));
        // The main screen picks the pause screen while playing and the continue screen otherwise.
        Assert.Equal(playing ? pause : screen, main.GetNextScreen());
    }

    static ScreenCanvas GestureScreen(string name, string direction, SwitchScreenGesture.DragScreen drag)
    {
        // The drag settings go into the gesture field named by direction, left or right.
        var go = Make(name, typeof(MainScreen));
        Add<SwitchScreenGesture>(go, (direction, drag));
        return go.GetComponent<MainScreen>();
    }

    /// <summary>
    /// Presses at (500, 500), moves by dx, holds for the given seconds and releases, stepping so
    /// the gesture samples each state.
    /// </summary>
    static void Drag(float dx, float seconds)
    {
        EngineHost.SetMouse(new Vector3(500, 500));
        EngineHost.SetMouseButton(0, true);
        Step();
        EngineHost.SetMouse(new Vector3(500 + dx, 500));
        RunFor(seconds);
        EngineHost.SetMouseButton(0, false);
        Step();
    }

    [Fact]
    public void SwipeAddsTheScreenOfItsDirectionOrGoesBack()
    {
        var maker = Add<UIWidgetMaker>(Make("ui"));
        maker.gameObject.SetActive(true);
        var second = GestureScreen("Second", "left", new SwitchScreenGesture.DragScreen { enabled = true, GoBack = true });
        var first = GestureScreen("First", "right", new SwitchScreenGesture.DragScreen { enabled = true, screenPrefab = second });
        ScreenCanvas.AddScreen(first);
        // A nonzero screenLocks makes the gesture ignore swipes.
        EngineHost.Set(maker, "screenLocks", 1);
        Drag(200, 0.3f); // locked
        EngineHost.Set(maker, "screenLocks", 0);
        Drag(100, 0.3f); // shorter than 108 px
        Drag(200, 0.05f); // released before 0.1 s
        Assert.Equal(first, Current);
        // A rightward swipe of 200 px over 0.3 s on First adds its screenPrefab, Second.
        Drag(200, 0.3f);
        Assert.Equal(second, Current);
        Drag(200, 0.3f); // First is hidden, Second has no right swipe
        Assert.Equal(second, Current);
        // A leftward swipe on Second, which has GoBack set, pops back to First.
        Drag(-200, 0.3f);
        Assert.Equal(first, Current);
        Drag(200, 0.3f); // back on top, the first swipe works
        Assert.Equal(second, Current);
    }

    [Fact]
    public void ColourAndSwitchReceiverFollowTheScreens()
    {
        var x = Prefab<LogScreen>("X");
        var y = Prefab<LogScreen>("Y");
        var go = Make("img", typeof(Image));
        var image = go.GetComponent<Image>();
        image.color = Color.blue;
        // The colour turns red while X is current and returns to the image's own blue on leaving
        // it.
        Add<ColorScreenCanvas>(go, ("screenCanvasPrefab", x), ("inScreenColor", Color.red));
        var hits = new List<string>();
        UnityEvent listed = new UnityEvent(), other = new UnityEvent();
        listed.AddListener(() => hits.Add("listed"));
        other.AddListener(() => hits.Add("other"));
        // The receiver raises containEv while a listed screen is current and noContainEv
        // otherwise, giving one of each here.
        Add<ScreenCanvasSwitcherReceiver>(go, ("listeningScreens", new ScreenCanvas[] { x }), ("containEv", listed), ("noContainEv", other));
        go.SetActive(true);
        ScreenCanvas.AddScreen(x);
        Step();
        Assert.Equal(Color.red, image.color);
        ScreenCanvas.AddScreen(y);
        Step();
        Assert.Equal(Color.blue, image.color);
        Assert.Equal(new[] { "listed", "other" }, hits);
    }
}
