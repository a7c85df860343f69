/// <summary>
/// An object a Teleporter can move to another position.
/// </summary>
public interface ITeleport
{
    void TeleportToPosition(UnityEngine.Vector3 pos);
}
