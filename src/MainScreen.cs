/*
 * Picks which screen follows this main screen, based on whether a game is in progress. Its screen
 * lifecycle overrides have empty bodies and never call the base implementations.
 */
using UnityEngine;

public class MainScreen : ScreenCanvas
{
    [SerializeField] private ScreenCanvas continueScreen;
    [SerializeField] private ScreenCanvas pauseScreen;

    /// <summary>
    /// Returns pauseScreen while the game state reports playing, otherwise continueScreen.
    /// </summary>
    public ScreenCanvas GetNextScreen()
    {
        return GameManager.Instance.gameState.IsPlaying() ? pauseScreen : continueScreen;
    }

    protected override void OnEnter(Vector2 transitionDir)
    {

    }

    protected override void OnExit(Vector2 transitionDir)
    {
    }

    protected override void OnShow(bool fromEnter)
    {
    }

    protected override void OnHide(bool toExit)
    {

    }

    protected override void OnFocus()
    {

    }

    protected override void OnUnfocus()
    {

    }
}
