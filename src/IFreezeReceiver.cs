/// <summary>
/// A frozen target, which may take another effect dealer instead of its effect.
/// </summary>
public interface IFreezeReceiver
{
    bool IsEnabled();
    bool IsFreezed();
    bool ReceiveOtherEffectDealer(EffectDealer dealer);
}
