/*
 * Counts time since each pool awake. Once lifetime has passed, it asks an IKillable on the object
 * to die, or returns the object through Pool.Destroy when no IKillable exists.
 */
using UnityEngine;

/// <summary>
/// This monobehaviour will kill or destroy its gameobject after X seconds, since it was "poolawakened".
/// </summary>
public class TimeAutoKill: MonoBehaviour, IPoolable
{
    public float lifetime = 1f;

    private float t;

    void IPoolable.PoolAwake(bool firstTime)
    {
        t = 0f;
    }

    void IPoolable.PoolStart(bool firstTime)
    {
    }

    void IPoolable.PoolOnDestroy()
    {
    }

    private void Update()
    {
        t += Time.deltaTime;
        if (t > lifetime)
        {
            IKillable killable = GetComponent<IKillable>();
            if (killable != null)
            {
                // The IsDead check stops Die from repeating on later frames while the timer stays
                // past lifetime.
                if (!killable.IsDead())
                {
                    killable.Die(false);
                }
            } else
            {
                Pool.Destroy(gameObject);
            }
        }
    }

    public void ForceKill()
    {
        if (t < lifetime)
        {
            // Update adds this frame's delta before its strict greater-than check, so the kill
            // happens here only when that delta is above zero.
            t = lifetime;
            Update();
        }
    }
}
