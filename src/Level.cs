using System.Linq;

/// <summary>
/// A level of the tower: from Start to End height, with its items (areas and points).
/// </summary>
public class Level
{
    public int Start;
    public int End;
    public LevelItem[] Items;

    public Level(int start, int end, LevelItem[] items)
    {
        Start = start;
        End = end;
        Items = items;
    }

    /// <summary>
    /// Orders the items by height; items at the same height keep their order.
    /// </summary>
    public void Sort()
    {
        Items = Items.OrderBy(item => item.Height).ToArray();
    }
}
