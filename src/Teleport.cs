/*
 * Implements ITeleport by resetting a sibling Mover to the given position, and does nothing if
 * there is none.
 */
using UnityEngine;

public class Teleport : MonoBehaviour, ITeleport
{
    public void TeleportToPosition(Vector3 pos)
    {
        var mover = GetComponent<Mover>();
        if(mover)            
            mover.ResetMoverToPosition(pos);
    }
}
