/*
 * Walks the pause flow. A button pauses the game and opens the pause screen while alpha hiders
 * fade out, and exiting through the countdown unpauses, restores the hiders and closes the screen.
 * The counters are instance fields, and xUnit creates a fresh test class instance for each test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : SceneTest
{
    int paused, unpaused;

    /// <summary>
    /// With setInteractable the hider also toggles the CanvasGroup's interactable flag. Without it,
    /// only alpha changes.
    /// </summary>
    GameObject Hider(bool setInteractable)
    {
        var go = Make("hider", typeof(CanvasGroup), typeof(Fader), typeof(SpriteRenderer));
        Add<PauseAlphaHider>(go, ("setInteractable", setInteractable));
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// The countdown child is created inactive and wired into the pause screen along with its
    /// transition group.
    /// </summary>
    static PauseScreen PausePrefab()
    {
        var screen = Make("Pause", typeof(PauseScreen), typeof(UIObjectTransitionGroup));
        var countdown = EngineHost.CreateInactive("countdown", screen.transform);
        var text = countdown.AddComponent<Text>();
        var pause = screen.GetComponent<PauseScreen>();
        EngineHost.Set(pause, "axisTransitions", screen.GetComponent<UIObjectTransitionGroup>());
        EngineHost.Set(pause, "countdownScreen", Add<PostPauseCountdownScreen>(countdown, ("countdownText", text)));
        return pause;
    }

    [Fact]
    public void PauseThenCountdownUnpausesAndClosesThePauseScreen()
    {
        Make("gm", typeof(GameManager)).SetActive(true);
        GameEventDispatcher.OnGamePaused += () => paused++;
        GameEventDispatcher.OnGameUnpaused += () => unpaused++;
        var prefab = PausePrefab();
        var btn = Make("btn", typeof(Button));
        Add<PauseAndGoto>(btn, ("screen", prefab));
        btn.SetActive(true);
        var asked = Hider(true);
        var plain = Hider(false);
        Step();

        btn.GetComponent<Button>().Click();
        // A second click while already paused raises no second pause event.
        btn.GetComponent<Button>().Click();
        Assert.True(GameManager.Instance.Paused);
        // Pausing sets the time scale to 0 and makes the given prefab the current screen.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, paused);
        Assert.Equal(prefab, ScreenCanvas.GetCurrentScreenCanvasPrefab());
        Assert.Equal(0f, asked.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, asked.GetComponent<SpriteRenderer>().color.a);
        Assert.False(asked.GetComponent<CanvasGroup>().interactable);
        Assert.True(plain.GetComponent<CanvasGroup>().interactable);

        var screen = PauseScreen.CurrentPauseScreen;
        var text = screen.GetComponentInChildren<Text>(true);
        screen.ExitWithCountdown();
        // The countdown advances while the time scale is 0, so it runs on unscaled time. At 1.5 s
        // it shows "2" and the game is still paused.
        RunFor(1.5f);
        Assert.Equal("2", text.text);
        Assert.True(GameManager.Instance.Paused);
        RunFor(1.6f);
        // By 3.1 s the countdown has unpaused: time scale is 1, one unpause event has fired, and
        // the hiders are back to full alpha.
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, unpaused);
        Assert.Equal(1f, asked.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1f, asked.GetComponent<SpriteRenderer>().color.a);
        Assert.True(asked.GetComponent<CanvasGroup>().interactable);
        // The pause screen has been destroyed, and neither a screen nor a pause screen is current.
        Assert.True(screen == null);
        Assert.Null(ScreenCanvas.GetCurrentScreenCanvasPrefab());
        Assert.Null(PauseScreen.CurrentPauseScreen);
    }

    [Fact]
    public void PauseScreenUnderAnotherClosesWhenRefocusedUnpaused()
    {
        Make("gm", typeof(GameManager)).SetActive(true);
        var prefab = PausePrefab();
        GameManager.Instance.Pause(prefab);
        var screen = PauseScreen.CurrentPauseScreen;
        var settings = Make("Settings", typeof(SimpleScreenCanvas)).GetComponent<SimpleScreenCanvas>();
        // The settings screen opens on top of the pause screen before unpausing.
        ScreenCanvas.AddScreen(settings);
        GameManager.Instance.Unpause();
        Step();
        // While covered, the pause screen survives the unpause. Removing the settings screen
        // closes it after a frame.
        Assert.True(screen != null);
        ScreenCanvas.RemoveScreen();
        Step();
        Assert.True(screen == null);
        Assert.Null(ScreenCanvas.GetCurrentScreenCanvasPrefab());
    }
}
