using UnityEngine;

/// <summary>A vase the player opens at vase moments.</summary>
public class Vase : MonoBehaviour
{
    public void Open()
    {
        GameEventDispatcher.VaseOpened(this);
    }
}
