/// <summary>
/// A move that heads for a target position; TargetedMoveObjective sets the target and asks whether it is reached.
/// </summary>
public interface ITargetableMove
{
    void SetTargetPosition(UnityEngine.Vector3 position);
    bool TargetReached();
}
