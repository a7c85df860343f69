/*
 * Shows frames per second in a small on-screen box, averaged over windows just over one second
 * long.
 */
using UnityEngine;
public class PrintFramesPerSec : MonoBehaviour {
 
	float cumulativeTime;
    int frameCount;
    float framesPerSec;
 
    void Update()
    {
        cumulativeTime += Time.deltaTime;
        frameCount++;
        if (cumulativeTime > 1.0f)
        {
            // For example, 61 frames over 1.01 s gives about 60.40 after two-decimal formatting.
            framesPerSec = frameCount / cumulativeTime;
            frameCount = 0;
            cumulativeTime = 0.0f;
        }
    }
 
    void OnGUI()
    {
        GUI.Box(new Rect(10, 10, 60, 25), framesPerSec.ToString("F2"));
    }
}
