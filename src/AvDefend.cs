using UnityEngine;

/// <summary>
/// An avatar's part in the defend phase: whether an enemy has captured it, and the poop that dirties
/// it and the thunder that stuns it for a while.
/// </summary>
public class AvDefend : MonoBehaviour, IPoopReceiver, IThunderReceiver
{
    public bool Captured { get; set; }

    float dirtyUntil;
    float staticUntil;

    /// <summary>Ready while it is not captured, dirty or stunned.</summary>
    public bool ReadyToAttack()
    {
        return !Captured && Time.time >= dirtyUntil && Time.time >= staticUntil;
    }

    public bool IsEnabled()
    {
        return enabled;
    }

    /// <summary>Dirty for amount seconds.</summary>
    public void ReceivePoop(int amount)
    {
        dirtyUntil = Mathf.Max(dirtyUntil, Time.time + amount);
    }

    /// <summary>Stunned for duration seconds.</summary>
    public void Static(float duration)
    {
        staticUntil = Mathf.Max(staticUntil, Time.time + duration);
    }
}
