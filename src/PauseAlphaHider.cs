/*
 * Hides this object's CanvasGroup and Fader while the game is paused and shows them again on
 * unpause, by subscribing to static pause events on GameEventDispatcher. Start makes the first
 * subscription. When the object is reused from the pool, PoolStart is called with firstTime false
 * and subscribes again. OnDestroy and PoolOnDestroy both unsubscribe.
 */
using UnityEngine;

public class PauseAlphaHider : MonoBehaviour, IPoolable
{
    [SerializeField]
    private bool setInteractable = false;

    private CanvasGroup canvasGroup = null;
    private Fader fader = null;

    #region Pool

    void IPoolable.PoolAwake(bool firstTime)
    {
    }

    void IPoolable.PoolStart(bool firstTime)
    {
        if (!firstTime)
            RegisterEvents();
    }

    void IPoolable.PoolOnDestroy()
    {
        UnregisterEvents();
    }
    #endregion

    void Start()
    {
        RegisterEvents();
    }

    void OnDestroy()
    {
        UnregisterEvents();
    }

    /// <summary>
    /// Components are looked up once and cached, so re-registering after pool reuse does not look
    /// them up again. Either one stays null if it is absent, and Hide and Show skip it.
    /// </summary>
    private void RegisterEvents()
    {
        if (canvasGroup == null)
            canvasGroup = GetComponent<CanvasGroup>();

        if (fader == null)
            fader = GetComponent<Fader>();

        GameEventDispatcher.OnGamePaused += OnGamePaused;
        GameEventDispatcher.OnGameUnpaused += OnGameUnpaused;
    }

    private void UnregisterEvents()
    { 
        GameEventDispatcher.OnGamePaused -= OnGamePaused;
        GameEventDispatcher.OnGameUnpaused -= OnGameUnpaused;
    }

    public void Hide()
    {
        if(canvasGroup != null)
        {
            canvasGroup.alpha = 0.0f;
            if(setInteractable)
                canvasGroup.interactable = false;
        }

        if(fader != null)
            fader.SetAlpha(0.0f);
    }

    public void Show()
    {
        if(canvasGroup != null)
        {
            canvasGroup.alpha = 1.0f;
            if(setInteractable)
                canvasGroup.interactable = true;
        }

        if(fader != null)
            fader.SetAlpha(1.0f);
    }

    #region Event Handlerrs
    private void OnGamePaused()
    {
        Hide();
    }

    private void OnGameUnpaused()
    {
        Show();
    }
    #endregion Event Handlerrs
}
