/// <summary>
/// A crow that a crow effect kills; Die answers whether it died and hands back its sprite.
/// </summary>
public interface ICrowReceiver
{
    bool Die(bool kill, out UnityEngine.Sprite sprite);
}
