using UnityEngine;

/// <summary>
/// The tower being built and defended; every change of its height raises OnTowerHeightChanged.
/// </summary>
public class Tower : MonoBehaviour
{
    int height;

    public int Height
    {
        get { return height; }
        set
        {
            if (height == value)
                return;
            height = value;
            GameEventDispatcher.TowerHeightChanged(this);
        }
    }

    /// <summary>The height built in the current game, shown by PartialHeightUI.</summary>
    public int PartialHeight { get; set; }
}
