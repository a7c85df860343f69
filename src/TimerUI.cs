/*
 * Counts up the time spent in DefendState and shows it. It also shows the best time kept from
 * earlier instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerUI : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it and it persists across scene reloads within one run.
    /// </summary>
    private static float maxTime = 0;
    float currentTime = 0;

    [SerializeField]
    private Text currentTimeUI;
    [SerializeField]
    private Text maxTimeUI;
    
    // Start is called before the first frame update
    void Start()
    {
        maxTimeUI.text = maxTime.ToString("0.00");
    }

    // Update is called once per frame
    void Update()
    {
        if(AvatarsPlaying())
        {
            currentTime += Time.deltaTime;
            currentTimeUI.text = currentTime.ToString("0.00");
        }
    }

    private bool AvatarsPlaying()
    {
        return Singleton<GameManager>.Instance.gameState is DefendState;
    }


    /// <summary>
    /// The best time is updated only when the object is destroyed, so the current run appears in
    /// maxTimeUI only on the next Start.
    /// </summary>
    private void OnDestroy()
    {
        if (currentTime > maxTime)
            maxTime = currentTime;

    }
}
