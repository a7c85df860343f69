/*
 * An empty subclass that adds no members to ScrollListSlot.
 */
using UnityEngine;

public class LeaderboardsSlot : ScrollListSlot 
{
}
