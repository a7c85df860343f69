/// <summary>
/// A movement added on top of the camera position the other movements set (a shake).
/// </summary>
public interface ICameraModifier
{
    void SetTransform(UnityEngine.Transform transform);
}
