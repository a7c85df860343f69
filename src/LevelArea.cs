/*
 * Level item active over an inclusive height span; Height 10, Length 5 is active at 10 through 15.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelArea : LevelItem
{
    public int Length;

    public LevelArea(LevelItem.Type id, int height, int length) : base(id, height) => Length = length;

    public int EndHeight => Height + Length;

    override public bool IsActive(int height) => height >= Height && height <= Height + Length;
}
