/*
 * Passes index-based color choices from two inspector-set arrays on to the shared GameColor
 * singleton; RestoreColor asks that singleton to reapply its zone color.
 */
using UnityEngine;

/// <summary>
/// Changes the color generator with the color changing button
/// </summary>
public class GameColorController : MonoBehaviour
{
    [SerializeField]
    private GameColor.SimpleGameColors[] colors;

    [SerializeField]
    private Color[] groundColors;

    public void SetColor(int index)
    {
        // An out-of-range index only logs a warning and leaves the base color unchanged.
        if (index >= colors.Length || index < 0)
        {
            TaldeDex.Log.w("array index out of range: "+index);
            return;
        }
        Singleton<GameColor>.Instance.SetBaseColor(colors[index]);
    }

    public void SetGroundColor(int index)
    {
        Singleton<GameColor>.Instance.SetGroundColor(groundColors[index]);
    }

    public void RestoreColor()
    {
        Singleton<GameColor>.Instance.UpdateZoneColor();
    }
}
