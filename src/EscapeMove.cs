using UnityEngine;

public class EscapeMove : VelocityOverTimeMove
{
    Vector3 lastPos;

    float escapeVelX;

    public override void Awake()
    {
        base.Awake();
        escapeVelX = velX.range[1];
    }

    public override void OnActivated()
    {
        // Flips horizontal velocity toward the centre when starting on the right, from the range
        // as set, so repeated activations flip it the same way.
        velX.range[1] = (transform.position.x > 0)? -escapeVelX : escapeVelX;

        lastPos = transform.position;
        base.OnActivated();
    }

    void LateUpdate()
    {
        Debug.DrawLine(lastPos, transform.position, Color.cyan, (duration - timer));
        lastPos = transform.position;
    }
}
