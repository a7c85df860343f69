/*
 * Hooks the Button's click to open the configured screen; when pauseGame is set and play is
 * underway, it pauses GameManager with that screen instead of adding it directly.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SwitchScreenCanvasBtn : MonoBehaviour
{
    [SerializeField] private ScreenCanvas screen;
    [SerializeField] private bool pauseGame;

    void Start() {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnClick()
    {
        if (pauseGame && Singleton<GameManager>.Instance.gameState.IsPlaying())
        {
            Singleton<GameManager>.Instance.Pause(screen);
        }else
        {
            ScreenCanvas.AddScreen(screen);
        }
    }
}
