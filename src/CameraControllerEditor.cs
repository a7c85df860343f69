/*
 * Runs in edit mode as well as play mode. It pushes the inspector's camera position and zoom to
 * the CameraController only when either serialized value differs from the last one sent, so
 * unchanged values cause no calls each frame.
 */
using UnityEngine;


[ExecuteInEditMode]
public class CameraControllerEditor: MonoBehaviour
{
    [SerializeField]
    private float cameraZoom;
    private float currCameraZoom;
    
    [SerializeField]
    private Vector2 cameraPosition = Vector2.zero;
    private Vector2 currCameraPosition = Vector2.zero;

    private void Update()
    {
        if (currCameraPosition != cameraPosition)
        {
            currCameraPosition = cameraPosition;
            Singleton<CameraController>.Instance.SetPosition(currCameraPosition);
        }

        if (currCameraZoom != cameraZoom)
        {
            currCameraZoom = cameraZoom;
            Singleton<CameraController>.Instance.SetZoom(currCameraZoom);
        }
    }
}
