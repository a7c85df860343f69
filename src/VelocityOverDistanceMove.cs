/*
 * Moves straight toward a target at Speed times a curve value taken at the share of the starting
 * distance still left; with the default curve, speed falls toward zero near the target.
 * OnActivated records that starting distance, so the target should be set first.
 */
using UnityEngine;

public class VelocityOverDistanceMove : BaseMove, ITargetableMove {
	
	private Vector3 initPos = Vector3.zero;
	private Vector3 targPos = Vector3.zero;

	private float initDist;

	[SerializeField]
	private AnimationCurve velocity = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

	public override void OnActivated() {
		initPos = transform.position;
		initDist = (targPos - transform.position).magnitude;
	}

    public override Vector3 Move(float deltaTime, float blending) {
		float currDist = (targPos - transform.position).magnitude;

		float velCurveVal = velocity.Evaluate(currDist / initDist);

		Vector3 currVelocity = (targPos - transform.position).normalized * velCurveVal * Speed * deltaTime;

		Debug.DrawLine(initPos, targPos, Color.green);
		Debug.DrawLine(transform.position, targPos, Color.blue);

		return currVelocity;
	}

	public void SetTargetPosition(Vector3 position) {
		targPos = position;
	}

    public bool TargetReached() {
		return (targPos - transform.position).magnitude < 0.1f;
	}
}
