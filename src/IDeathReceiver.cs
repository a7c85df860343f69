/// <summary>
/// Takes a death effect; Die answers whether it died.
/// </summary>
public interface IDeathReceiver
{
    bool IsEnabled();
    bool Die(bool kill);
}
