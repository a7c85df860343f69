/*
 * Moves the object around a circle of the given radius about its parent's origin, with the angle
 * advancing by rotationSpeed radians per second; PoolAwake disables it.
 */
using UnityEngine;

public class SimpleRotation : MonoBehaviour, IPoolable
{
    public float rotationSpeed = 1;
    [SerializeField]
    float radius = 1;

    float angle;

    public void PoolAwake(bool firstTime)
    {
        enabled = false;
    }
    public void PoolStart(bool firstTime)
    {

    }
    public void PoolOnDestroy()
    {

    }

    void LateUpdate()
    {
        angle += rotationSpeed * Time.deltaTime;
        transform.localPosition = new Vector3(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
    }
}
