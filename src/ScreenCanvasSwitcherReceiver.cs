/*
 * Fires one of two UnityEvents set in the inspector whenever a screen canvas switch starts,
 * depending on whether the target screen is listed in listeningScreens. Awake makes the first
 * subscription. On pool reuse, PoolAwake with firstTime false subscribes again. OnDestroy or
 * PoolOnDestroy unsubscribes.
 */
using UnityEngine;

public class ScreenCanvasSwitcherReceiver : MonoBehaviour, IPoolable
{
    [SerializeField]
    private ScreenCanvas[] listeningScreens;

    [SerializeField]
    private UnityEngine.Events.UnityEvent containEv = null;

    [SerializeField]
    private UnityEngine.Events.UnityEvent noContainEv = null;
    
    #region Pool

    void IPoolable.PoolAwake(bool firstTime)
    {
        if(!firstTime)
            RegisterEvents();
    }

    void IPoolable.PoolStart(bool firstTime)
    {
    }

    void IPoolable.PoolOnDestroy()
    {
        UnregisterEvents();
    }
    #endregion
    
    #region Unity lifecyle

    void Awake()
    {
        RegisterEvents();
    }

    void OnDestroy()
    {
        UnregisterEvents();
    }
    #endregion

    #region Event
    private void RegisterEvents()
    {
        GameEventDispatcher.OnStartSwitchScreenCanvas += OnStartSwitchScreenCanvas;
    }

    private void UnregisterEvents()
    {
        GameEventDispatcher.OnStartSwitchScreenCanvas -= OnStartSwitchScreenCanvas;
    }

    private void OnStartSwitchScreenCanvas(ScreenCanvas screenPrefab)
    {
        // An empty list always falls through to noContainEv. Otherwise Array.IndexOf looks for the
        // passed screenPrefab among the listed entries.
        if(listeningScreens.Length > 0 && System.Array.IndexOf(listeningScreens, screenPrefab) >= 0)
        {
            containEv.Invoke();
        }
        else
        {
            noContainEv.Invoke();
        }
    }
    #endregion
}
