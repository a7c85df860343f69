using UnityEngine;

/// <summary>An avatar's part in the defend phase: whether an enemy has captured it.</summary>
public class AvDefend : MonoBehaviour
{
    public bool Captured { get; set; }

    /// <summary>Ready while it is not captured.</summary>
    public bool ReadyToAttack()
    {
        return !Captured;
    }
}
