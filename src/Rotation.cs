using UnityEngine;

public class Rotation : MonoBehaviour
{
    public Vector3 rotationVelocity = Vector3.zero;


	// Update is called once per frame
	void Update () {
        // Velocity is in degrees per second on each local axis, scaled by frame time.
        transform.localEulerAngles += rotationVelocity * Time.deltaTime;
	}
}
