using UnityEngine;

public class EscapeMove : VelocityOverTimeMove
{
    Vector3 lastPos;

    public override void OnActivated()
    {
        // Flips horizontal velocity toward the centre when starting on the right; it mutates the
        // range itself, so repeated activations flip it again.
        velX.range[1] = (transform.position.x > 0)? -velX.range[1] : velX.range[1];

        lastPos = transform.position;
        base.OnActivated();
    }

    void LateUpdate()
    {
        Debug.DrawLine(lastPos, transform.position, Color.cyan, (duration - timer));
        lastPos = transform.position;
    }
}
