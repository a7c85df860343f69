/// <summary>The play phase in which the tower is built.</summary>
public class BuildState : GameState
{
    /// <summary>Set while a vase is to drop in this phase; the dropped-vase genie clears it.</summary>
    public static bool dropVase;

    public override bool IsPlaying() { return true; }
}
