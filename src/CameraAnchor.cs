/*
 * Each frame it asks the main camera's CameraBounds component to bring its cached bounds up to
 * date.
 */
using UnityEngine;

public class CameraAnchor : MonoBehaviour
{
    [SerializeField]
    private Camera cam;
    void Start()
    {
        if (!cam)
            cam = Camera.main;
    }

    void Update()
    {
        Camera.main.GetComponent<CameraBounds>().GetBounds();
    }
}
