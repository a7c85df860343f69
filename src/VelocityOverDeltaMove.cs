/*
 * Moves toward a target, each axis's speed taken from its curve at the share of that axis's
 * starting distance still left, so with the default curves the body slows as it closes in.
 * OnActivated records that starting distance, so the target needs to be set first.
 */
using UnityEngine;

public class VelocityOverDeltaMove : BaseMove, ITargetableMove {

	[SerializeField]
	private AnimationCurve velocityX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

	[SerializeField]
	private AnimationCurve velocityY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

	[SerializeField]
	private AnimationCurve velocityZ = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

	private Vector3 initDelta = Vector3.zero;
	private Vector3 targPos = Vector3.zero;

	public override void OnActivated() {
		initDelta = targPos - transform.position;
	}

	public override Vector3 Move(float deltaTime, float blending) {
		Vector3 delta = targPos - transform.position;

		Vector3 currCurveVelocity = new Vector3(velocityX.Evaluate(delta.x / initDelta.x), velocityY.Evaluate(delta.y / initDelta.y), velocityZ.Evaluate(delta.z / initDelta.z));
		// The curve values scale each axis of the unit direction to the target, then Speed and
		// deltaTime turn it into a step.
		Vector3 velocity = Vector3.Scale((targPos - transform.position).normalized, currCurveVelocity) * Speed * deltaTime;

		Debug.DrawLine(transform.position, transform.position + velocity);

		return velocity;
	}

	public void SetTargetPosition(Vector3 position) {
		targPos = position;
	}

    public bool TargetReached() {
		return (targPos - transform.position).magnitude < 0.1f;
	}
}
