/// <summary>The vase holding the reward of a game over.</summary>
public class RewardVase : Vase
{
}
