/// <summary>
/// Takes a poop effect of a given amount while it is enabled.
/// </summary>
public interface IPoopReceiver
{
    bool IsEnabled();
    void ReceivePoop(int amount);
}
