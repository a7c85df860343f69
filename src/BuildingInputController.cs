using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Measures how fast the player builds: the rises of the tower's height in the last
/// BuildReferences.cadenceMeasureTime seconds, per second.
/// </summary>
public class BuildingInputController : MonoBehaviour
{
    private readonly Queue<float> buildTimes = new Queue<float>();
    private int lastHeight;

    void OnEnable()
    {
        GameEventDispatcher.OnTowerHeightChanged += OnTowerHeightChanged;
    }

    void OnDisable()
    {
        GameEventDispatcher.OnTowerHeightChanged -= OnTowerHeightChanged;
    }

    private void OnTowerHeightChanged(Tower tower)
    {
        if (tower.Height > lastHeight)
            buildTimes.Enqueue(Time.time);
        lastHeight = tower.Height;
    }

    public float GetBuildCadence()
    {
        float measureTime = Singleton<GameManager>.Instance.buildReferences.cadenceMeasureTime;
        while (buildTimes.Count > 0 && Time.time - buildTimes.Peek() > measureTime)
            buildTimes.Dequeue();
        return buildTimes.Count / measureTime;
    }
}
