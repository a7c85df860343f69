/*
 * Toggles the store screen: the button closes it when it is on top, otherwise opens it.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class StoreBtn : MonoBehaviour
{
    [SerializeField] private ScreenCanvas storeScreen;

    private void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        // Clicks during a screen transition are ignored, so screens don't stack mid-animation.
        if (ScreenCanvas.InTransition())
        {
            return;
        }

        if (ScreenCanvas.GetCurrentScreenCanvasPrefab() == storeScreen)
        {
            ScreenCanvas.RemoveScreen();
        }
        else
        {
            ScreenCanvas.AddScreen(storeScreen);
            // The open event is raised only when the store is added, not when it is closed.
            GameEventDispatcher.OpenStoreScreen(true);
        }
    }
}
