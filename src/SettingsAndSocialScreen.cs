/*
 * Makes the attached CanvasGroup visible and clickable only while the game is in IntroState.
 */
using UnityEngine;

public class SettingsAndSocialScreen : MonoBehaviour {
    private CanvasGroup cg;

    void Start () {
        cg = GetComponent<CanvasGroup>();
        GameEventDispatcher.OnStateChanged += OnStateChanged;
    }

    void OnDestroy()
    {
        GameEventDispatcher.OnStateChanged -= OnStateChanged;
    }

    public void OnStateChanged(GameState prevState, GameState currState)
    {
        var show = currState is IntroState;
        cg.alpha = show ? 1 : 0;
        // Turning off raycast blocking lets clicks pass through while the group is hidden.
        cg.blocksRaycasts = show;
    }
}
