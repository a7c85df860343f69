/*
 * Kills a pooled object once it leaves view after having been seen. Update waits until the
 * Visibility child first reports visible, sets wasShown, then calls Die(false) on a child Life on
 * any later frame where visibility fails. Pause and unpause events disable the component and then
 * restore its prior enabled state. These handlers are added on each pool awake and removed on pool
 * destroy, which also restores the enabled state captured in Awake.
 */
using UnityEngine;

public class ScreenAutoKill: MonoBehaviour, IPoolable
{
    private Visibility visibility;

    [HideInInspector]
    public bool wasShown;
    
    private bool startEnabled;
    private bool prePauseEnabled;

    void IPoolable.PoolAwake(bool firstTime)
    {
        GameEventDispatcher.OnGamePaused += OnGamePaused;
        GameEventDispatcher.OnGameUnpaused += OnGameUnpaused;
        wasShown = false;
        if (firstTime)
        {
            visibility = GetComponentInChildren<Visibility>();
        }
    }

    void IPoolable.PoolStart(bool firstTime)
    {
    }

    void IPoolable.PoolOnDestroy()
    {
        enabled = startEnabled;

        GameEventDispatcher.OnGamePaused -= OnGamePaused;
        GameEventDispatcher.OnGameUnpaused -= OnGameUnpaused;
    }

    private void Awake()
    {
        startEnabled = enabled;
    }

    private void OnGamePaused()
    {
        prePauseEnabled = enabled;
        enabled = false;
    }
    
    private void OnGameUnpaused()
    {
        enabled = prePauseEnabled;
    }
    

    private void Update()
    {
        if (visibility != null)
        {
            if (wasShown)
            {
                if (!visibility.TestVisibility())
                {
                    Life life = GetComponentInChildren<Life>();
                    if (life != null)
                    {
                        life.Die(false);
                    }
                }
            } else
            {
                wasShown = visibility.TestVisibility();
                
            }
        }
    }
}
