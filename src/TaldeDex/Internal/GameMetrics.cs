namespace TaldeDex.Internal
{
    /// <summary>
    /// The player's game figures handed to the analytics services.
    /// </summary>
    public class GameMetrics
    {
    }
}
