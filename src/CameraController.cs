using UnityEngine;

/// <summary>
/// Moves the camera rig: the position movement moves this transform (in LateUpdate), the zoom
/// movement moves the zoom transform along its forward (in FixedUpdate). The points of the view's
/// edges are read from the camera's CameraBounds.
/// </summary>
public class CameraController : Singleton<CameraController>
{
    [SerializeField]
    private Transform zoomTransform;

    private CameraBounds cameraBounds;
    private CameraPositioningMovement positionMovement;
    private CameraZoomMovement zoomMovement;

    public Vector3 leftMid { get { var b = cameraBounds.GetBounds(); return (b.topLeft + b.bottomLeft) / 2; } }
    public Vector3 center { get { return cameraBounds.GetBounds().center; } }
    public Vector3 rightMid { get { var b = cameraBounds.GetBounds(); return (b.topRight + b.bottomRight) / 2; } }
    public Vector3 midBot { get { var b = cameraBounds.GetBounds(); return (b.bottomLeft + b.bottomRight) / 2; } }
    public Vector3 midTop { get { var b = cameraBounds.GetBounds(); return (b.topLeft + b.topRight) / 2; } }

    protected override void Awake()
    {
        base.Awake();
        cameraBounds = GetComponentInChildren<CameraBounds>();
    }

    /// <summary>
    /// Replaces the running position movement; without one the rig moves at once.
    /// </summary>
    public void SetPosition(Vector3 position, CameraPositioningMovement movement = null)
    {
        positionMovement = movement ?? new CameraInstantPositioning();
        positionMovement.SetTargetPosition(transform, position);
    }

    /// <summary>
    /// Replaces the running zoom movement, which starts from the current zoom; without one the zoom
    /// applies at once. Negative zooms move the camera back.
    /// </summary>
    public void SetZoom(float zoom, CameraZoomMovement movement = null)
    {
        float currentZoom = zoomMovement != null ? zoomMovement.CurrentZoom : 0f;
        zoomMovement = movement ?? new CameraInstantZoom();
        zoomMovement.SetTargetZoom(zoomTransform, Vector3.forward, zoom, currentZoom);
    }

    void LateUpdate()
    {
        if (positionMovement != null)
            positionMovement.UpdateCameraPosition();
    }

    void FixedUpdate()
    {
        if (zoomMovement != null)
            zoomMovement.UpdateCameraPosition();
    }
}
