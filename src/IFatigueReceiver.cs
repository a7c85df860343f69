/// <summary>
/// Takes a fatigue effect of a given amount while it is enabled.
/// </summary>
public interface IFatigueReceiver
{
    bool IsEnabled();
    void TakeFatigue(float amount);
}
