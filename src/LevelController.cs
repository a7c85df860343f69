using UnityEngine;
using TaldeDex;

/// <summary>
/// Follows the tower's height through the levels: each FixedLevel given is placed where the
/// previous one ends, and the last one repeats once all have been passed.
/// </summary>
public class LevelController : Singleton<LevelController>
{
    public enum Zone
    {
        Normal,
        Wave,
    }

    [SerializeField]
    private FixedLevel[] levels;

    private Level currentLevel;
    private int levelCounter;
    private int height;

    protected override void Awake()
    {
        base.Awake();
        currentLevel = levels[0].GetLevel(0);
        GameEventDispatcher.OnTowerHeightChanged += OnTowerHeightChanged;
    }

    protected override void OnDestroy()
    {
        GameEventDispatcher.OnTowerHeightChanged -= OnTowerHeightChanged;
        base.OnDestroy();
    }

    void OnTowerHeightChanged(Tower tower)
    {
        height = tower.Height;
        // A tall step may pass several levels at once; each one completed is announced.
        while (height > currentLevel.End)
        {
            levelCounter++;
            currentLevel = levels[Mathf.Min(levelCounter, levels.Length - 1)].GetLevel(currentLevel.End);
            Log.d("Level {0} completed at height {1}", levelCounter, height);
            GameEventDispatcher.LevelCompleted(levelCounter);
        }
    }

    /// <summary>
    /// The current level, counted from 0.
    /// </summary>
    public int GetLevelCounter()
    {
        return levelCounter;
    }

    /// <summary>
    /// 0 at the current level's start, 1 at its end, e.g. height 15 in a level from 10 to 20 gives 0.5.
    /// </summary>
    public float LevelCompletionRatio(int height)
    {
        return (height - currentLevel.Start) / (float)(currentLevel.End - currentLevel.Start);
    }

    /// <summary>
    /// The first area of the current level active at the tower's height, or null.
    /// </summary>
    public LevelArea CurrentArea
    {
        get
        {
            foreach (LevelItem item in currentLevel.Items)
            {
                LevelArea area = item as LevelArea;
                if (area != null && area.IsActive(height))
                    return area;
            }
            return null;
        }
    }

    public Zone GetLevelZone()
    {
        LevelArea area = CurrentArea;
        if (area != null && area.Id >= LevelItem.Type.WaveYellow && area.Id <= LevelItem.Type.WavePurple)
            return Zone.Wave;
        return Zone.Normal;
    }

    /// <summary>
    /// Draws nothing.
    /// </summary>
    public static void OnDrawLevelGizmo(Level level, Vector3 position)
    {
    }
}
