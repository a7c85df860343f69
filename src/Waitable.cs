/*
 * Keeps the object in GameManager's waitables list from PoolStart until it dies or goes back to
 * the pool. The Life reference is found in Awake and its death event is subscribed in PoolStart.
 * Each exit path unsubscribes, and removing a handler that is not attached does nothing, so both
 * the death path and the pool-destroy path may run.
 */
using UnityEngine;

public class Waitable: MonoBehaviour, IPoolable
{
    private Life life;

    public void PoolAwake(bool firstTime)
    {
    }

    public void PoolStart(bool firstTime)
    {
        Singleton<GameManager>.Instance.waitables.Add(this);
        if (life)
        {
            life.OnDeath += OnDeath;
        }
    }

    public void PoolOnDestroy()
    {
        if (life)
        {
            life.OnDeath -= OnDeath;
        }
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.waitables.Remove(this);
        }
    }

    private void Awake()
    {
        life = GetComponent<Life>();
    }

    private void OnDestroy()
    {
        if (life != null)
        {
            life.OnDeath -= OnDeath;
        }
    }

    private void OnDeath(GameObject go, bool killed)
    {
        if (life)
        {
            life.OnDeath -= OnDeath;
        }
        
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.waitables.Remove(this);
        }
    }
}
