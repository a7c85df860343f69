/// <summary>
/// Takes a bullet-destroy effect while it is enabled, quietly or not.
/// </summary>
public interface IBulletDestroyReceiver
{
    bool IsEnabled();
    void DestroyBullet(bool quiet);
}
