/*
 * Pause screen that tracks the active instance in a static property and listens for unpause only
 * while entered. When the game is unpaused or it regains focus unpaused, it removes itself.
 * Resuming goes through a countdown screen.
 */
using UnityEngine;

public class PauseScreen : SimpleScreenCanvas
{
    [SerializeField] private PostPauseCountdownScreen countdownScreen;
    [SerializeField] private UIObjectTransitionGroup axisTransitions; 

    protected override void OnEnter(Vector2 transitionDir)
    {
        base.OnEnter(transitionDir);

        // The unpause listener exists only between enter and exit or destroy, and removing an
        // absent handler is harmless.
        RegisterPauseEvents();

        CurrentPauseScreen = this;
    }

    protected override void OnExit(Vector2 transitionDir)
    {
        base.OnExit(transitionDir);

        UnregisterPauseEvents();
        // Cleared only when it still points here, so a newer pause screen that already took the
        // slot stays recorded.
        if (CurrentPauseScreen == this)
        {
            CurrentPauseScreen = null;
        }
    }

    void OnDestroy()
    {
        UnregisterPauseEvents();
        if (CurrentPauseScreen == this)
        {
            CurrentPauseScreen = null;
        }
    }

    /// <summary>
    /// Coming back into focus after the game was unpaused elsewhere closes this screen.
    /// </summary>
    protected override void OnFocus()
    {
        base.OnFocus();
        if (!GameManager.Instance.Paused)
        {
            ScreenCanvas.RemoveScreen();
        }
    }

    /// <summary>
    /// Plays the exit transitions and starts the countdown, but does not remove the screen itself.
    /// </summary>
    public void ExitWithCountdown()
    {
        axisTransitions.Exit();
        countdownScreen.StartCountdown();
    }

    void RegisterPauseEvents()
    {
        GameEventDispatcher.OnGameUnpaused += OnUnpause;
    }

    void UnregisterPauseEvents()
    {
        GameEventDispatcher.OnGameUnpaused -= OnUnpause;
    }

    void OnUnpause()
    {
        // The prefab check keeps this from removing some other screen that sits on top.
        if (!GameManager.Instance.Paused && ScreenCanvas.GetCurrentScreenCanvasPrefab() == prefab)
        {
            ScreenCanvas.RemoveScreen();
        }
    }

    public static PauseScreen CurrentPauseScreen
    {
        get;
        private set;
    }
}
