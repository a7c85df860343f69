/// <summary>
/// Takes a thunder effect: stunned (static) for the given time.
/// </summary>
public interface IThunderReceiver
{
    bool IsEnabled();
    void Static(float duration);
}
