/// <summary>
/// A phase of the game, held by GameManager.gameState; Enter and Exit run as it becomes and stops
/// being the current one.
/// </summary>
public abstract class GameState
{
    /// <summary>True in the play phases (building and defending).</summary>
    public virtual bool IsPlaying() { return false; }

    public virtual void Enter() {}

    public virtual void Exit() {}
}
