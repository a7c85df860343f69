using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shown over the pause screen when play resumes: counts the seconds down in unscaled time, since
/// the game is stopped, showing the whole seconds left, then unpauses.
/// </summary>
public class PostPauseCountdownScreen : SimpleScreenCanvas
{
    [SerializeField] private float countdownTime = 3f;
    [SerializeField] private Text countdownText;

    private float timeLeft;
    private bool counting;

    public void StartCountdown()
    {
        gameObject.SetActive(true);
        timeLeft = countdownTime;
        counting = true;
        countdownText.text = Mathf.CeilToInt(timeLeft).ToString();
    }

    void Update()
    {
        if (!counting)
            return;

        timeLeft -= Time.unscaledDeltaTime;
        countdownText.text = Mathf.CeilToInt(timeLeft).ToString();
        if (timeLeft <= 0f)
        {
            counting = false;
            GameManager.Instance.Unpause();
        }
    }
}
