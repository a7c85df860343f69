/*
 * Finds where the four corners of this object's camera view meet a fixed plane, and builds a frame
 * of corners, center and axis directions from those points. Update clears a flag so that the first
 * GetBounds call in each frame recalculates and later calls in that frame reuse the result. The
 * gizmo drawing shows the most recently cached bounds.
 */
using System;
using UnityEngine;
using TaldeDex;

public class CameraBounds : MonoBehaviour
{
    [System.Serializable]
    public struct CameraBounds3D
    {
        public Vector3 topLeft;
        public Vector3 topRight;
        public Vector3 bottomLeft;
        public Vector3 bottomRight;
        public Vector3 center;
        public Vector3 size;
        public Vector3 right, up, forward;
    }

    [SerializeField]
    private Vector3 planeNormal = new Vector3(0,0,1);
    [SerializeField]
    private Vector3 planePoint = new Vector3(0,0,0);
    /// <summary>
    /// Built from planeNormal and planePoint in Initialize.
    /// </summary>
    private Plane plane;
    private bool calculated;
    private CameraBounds3D lastBounds;
    private Camera cam;
    private bool initialized = false;
    
	void Start () {
        
    }

    void Update()
    {
        // Clears the cache so the next GetBounds call recalculates for the new frame.
        calculated = false;
    }

    public CameraBounds3D GetBounds()
    {
        if (!calculated)
        {
            lastBounds = CalculateBounds();
        }
        return lastBounds;
    }

    void Initialize()
    {
        // Outside play mode the flag stays false, so Initialize runs again on every calculation
        // and picks up inspector edits to the plane fields.
        if(Application.isPlaying)
            initialized = true;

        cam = GetComponent<Camera>();
        plane = new Plane(planeNormal, planePoint);
        
    }

    CameraBounds3D CalculateBounds()
    {
        if (!initialized)
            Initialize();

        calculated = true;

        CameraBounds3D result = new CameraBounds3D();
        // Viewport z is a distance in front of the camera. With the camera at z = -10 and facing
        // +z, a value of 10 reaches the z = 0 plane.
        result.topLeft = FindIntersection(new Vector3(0, 1, -cam.transform.position.z));
        result.topRight = FindIntersection(new Vector3(1, 1, -cam.transform.position.z));
        result.bottomLeft = FindIntersection(new Vector3(0, 0, -cam.transform.position.z));
        result.bottomRight = FindIntersection(new Vector3(1, 0, -cam.transform.position.z));

        // Midpoint of the diagonal, e.g. topRight (4,3,0) and bottomLeft (-4,-3,0) give (0,0,0).
        result.center = (result.topRight + result.bottomLeft) / 2;
        
        // Direction along the top edge, which is the view's horizontal axis projected onto the
        // plane.
        result.right = (result.topRight - result.topLeft).normalized;
        result.up = (result.topLeft - result.bottomLeft).normalized;

        // Unity's cross product is left-handed, so right (1,0,0) and up (0,1,0) give forward
        // (0,0,1).
        result.forward = Vector3.Cross(result.right, result.up);
        
        return result;
    }

    Vector3 FindIntersection(Vector3 viewPoint)
    {
        Vector3 worldpoint = cam.ViewportToWorldPoint(viewPoint);

        // Casts from the camera through the viewport point, so the plane does not have to lie at
        // the viewport depth.
        Ray ray = new Ray(cam.transform.position, (worldpoint - cam.transform.position).normalized);

        float distance;

        if (!plane.Raycast(ray, out distance))
        {
            Log.d("no intersection");
        }

        // The point on the ray at the distance that Raycast reported.
        return ray.origin + ray.direction * distance;
    }

    

    /// <summary>
    /// Draws the values from the last calculation. The bounds stay at their defaults until
    /// GetBounds has run.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;

        Gizmos.DrawLine(lastBounds.topLeft, lastBounds.topRight);
        Gizmos.DrawLine(lastBounds.topRight, lastBounds.bottomRight);
        Gizmos.DrawLine(lastBounds.bottomRight, lastBounds.bottomLeft);
        Gizmos.DrawLine(lastBounds.bottomLeft, lastBounds.topLeft);

        Gizmos.color = Color.red;
        Gizmos.DrawRay(lastBounds.center, lastBounds.right);
        Gizmos.color = Color.green;
        Gizmos.DrawRay(lastBounds.center, lastBounds.up);
        Gizmos.color = Color.blue;
        Gizmos.DrawRay(lastBounds.center, lastBounds.forward);
    }
}
