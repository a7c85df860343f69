using UnityEngine;

/// <summary>A character on the tower; its AvDefend part defends it in the defend phase.</summary>
public class Avatar : MonoBehaviour
{
    /// <summary>Whether enemies may choose it as a target.</summary>
    public bool targetable = true;

    public AvDefend AvDefend { get { return GetComponent<AvDefend>(); } }
}
