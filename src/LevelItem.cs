/*
 * Serializable level entry tagging a height with a type; it is active from that height upward
 * unless a subclass overrides IsActive.
 */
using System;

[Serializable]
public class LevelItem
{
    public enum Type
    {
        None,
        VaseDrop,
        WaveYellow,
        WaveRed,
        WavePurple,
        Length,
    }

    public Type Id;
    public int Height;

    public LevelItem(Type id, int height)
    {
        Id = id;
        Height = height;
    }

    public virtual bool IsActive(int height)
    {
        return height >= Height;
    }
}
