/// <summary>
/// A camera movement, updated each frame until it is done.
/// </summary>
public interface ICameraMovement
{
    void UpdateCameraPosition();
    bool IsDone();
}
