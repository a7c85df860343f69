/*
 * Builds a Level from the inspector-set areas and points, copying each with its height shifted by
 * startHeight so the serialized arrays stay unchanged; the editor gizmo draws that level at offset
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class FixedLevel : MonoBehaviour
{
    [SerializeField]
    private int length;
    [SerializeField]
    private LevelArea[] areas;
    [SerializeField]
    private LevelItem[] points;

    public FixedLevel() { }

    public Level GetLevel(int startHeight = 0)
    {
        List<LevelItem> itemList = new List<LevelItem>();
        for (int i = 0; i < areas.Length; i++)
            itemList.Add(new LevelArea(areas[i].Id, areas[i].Height + startHeight, areas[i].Length));
        for (int i = 0; i < points.Length; i++)
            itemList.Add(new LevelItem(points[i].Id, points[i].Height + startHeight));
        // Passes startHeight and startHeight + length, e.g. 100 and 150 for start 100 and length
        // 50, together with the shifted items, which are sorted before returning.
        Level level = new Level(startHeight, startHeight + length, itemList.ToArray());
        level.Sort();
        return level;
    }

    private void OnDrawGizmosSelected()
    {
        Level level = GetLevel(0);
        LevelController.OnDrawLevelGizmo(level, transform.position);
    }
}
