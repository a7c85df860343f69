/*
 * Turns this object into a button that pauses the game and opens the configured screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseAndGoto : MonoBehaviour
{
    [SerializeField] private ScreenCanvas screen;

    void Start()
    {
        // Uses an existing Button or adds one, so the script works on any object.
        Button button = GetComponent<Button>();
        if(!button)
        {
            button = gameObject.AddComponent<Button>();
        }
        
        button.onClick.AddListener(Click);
    }

    public void Click()
    {
        // Clicks while already paused are ignored, so Pause runs once per pause.
        if(!GameManager.Instance.Paused)
        {
            GameManager.Instance.Pause(screen);
        }
    }
}
