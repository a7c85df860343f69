/*
 * Moves along a circular arc that starts at the activation position and sweeps from angle 0 up to
 * PI times anglePiMultiplier. Each Move returns the change in position since the last call, and
 * TargetReached reports the end of the sweep.
 */
using UnityEngine;

public class CircularMove : BaseMove, ITargetableMove
{
    public bool clockwise;

    public float radius = 1;

    [SerializeField]
    float anglePiMultiplier = 2;

    [SerializeField]
    float speedMultiplier = 1;

    float angle;
    float rotSpeed = 1;

    Vector3 initPos = Vector3.zero;
    Vector3 prevPos = Vector3.zero;
    Vector3 currPos = Vector3.zero;

    public override void OnActivated()
    {
        // Angular speed is linear speed over radius: speedMultiplier 1, Speed 2 and radius 1 give
        // 2 rad/s.
        rotSpeed = (speedMultiplier * Speed) / radius;
        angle = 0;
        initPos = transform.position;
        currPos = initPos;
        prevPos = initPos;
    }

    public override Vector3 Move(float deltaTime, float blending)
    {
        // This uses Time.deltaTime, not the deltaTime argument.
        angle += rotSpeed * Time.deltaTime;
        prevPos = currPos;

        // The clamp holds the angle at the end of the sweep; the default of 2 gives one full turn.
        angle = Mathf.Clamp(angle, 0, Mathf.PI * anglePiMultiplier);

        // At angle 0 both offsets are zero. Clockwise circles a centre radius to the left, and
        // counter-clockwise a centre radius to the right; both head downward first.
        if (clockwise)
        {
            //Cicrle's formula
            currPos = initPos + new Vector3(radius * Mathf.Cos(angle) - radius, -radius * Mathf.Sin(angle), 0);
        }
        else
        {
            //Cicrle's formula
            currPos = initPos + new Vector3(-radius * Mathf.Cos(angle) + radius, -radius * Mathf.Sin(angle), 0);
        }

        return currPos - prevPos;
    }

    public void SetTargetPosition(Vector3 position) { }

    public bool TargetReached()
    {
        return angle >= Mathf.PI * anglePiMultiplier;
    }
}
