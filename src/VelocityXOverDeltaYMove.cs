/*
 * Moves only along x, at a speed taken from a curve at the share of the starting y distance still
 * left, so horizontal speed follows vertical progress that this move itself never produces.
 */
using UnityEngine;

public class VelocityXOverDeltaYMove : BaseMove, ITargetableMove {

	private Vector3 initDelta = Vector3.zero;
	private Vector3 targPos = Vector3.zero;

	[SerializeField]
	private AnimationCurve velocityX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));


	private bool invertVelocity = false;

	public override void OnActivated() {
		initDelta = targPos - transform.position;
	}

	public override Vector3 Move(float deltaTime, float blending) {
		Vector3 delta = targPos - transform.position;

		Vector3 currCurveVelocity = new Vector3(velocityX.Evaluate(delta.y / initDelta.y), 0, 0);
		Vector3 velocity = currCurveVelocity  * Speed * deltaTime;

		if(invertVelocity) {
			velocity.x *= -1;
		}

		Debug.DrawLine(transform.position, transform.position + velocity);

		return velocity;
	}

	public void SetTargetPosition(Vector3 position) {
		targPos = position;

		// A target at negative x flips the step so the body moves left.
		invertVelocity = targPos.x < 0;
	}

	public bool TargetReached() {
		return (targPos - transform.position).magnitude < 0.1f;
	}
}
