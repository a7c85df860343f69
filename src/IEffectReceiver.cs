/// <summary>
/// A component that takes an effect from an EffectDealer while it is enabled.
/// </summary>
public interface IEffectReceiver
{
    void SetEnabled(bool enabled);
    bool IsEnabled();
}
