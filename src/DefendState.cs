using TaldeDex;
using UnityEngine;

/// <summary>
/// The play phase in which the avatars defend the tower: the scene's SpawnLogic spawns enemies
/// while it lasts.
/// </summary>
public class DefendState : GameState
{
    public override bool IsPlaying() { return true; }

    public override void Enter() { SetSpawning(true); }

    public override void Exit() { SetSpawning(false); }

    /// <summary>A gem bird was killed: the defence moves on to the unlock, and enemies stop coming.</summary>
    public void AdvanceToUnlock()
    {
        Log.d("DefendState: advancing to the unlock");
        SetSpawning(false);
    }

    static void SetSpawning(bool spawning)
    {
        SpawnLogic spawnLogic = Object.FindObjectOfType<SpawnLogic>();
        if (spawnLogic != null)
            spawnLogic.SetSpawning(spawning);
    }
}
