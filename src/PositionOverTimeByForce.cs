/*
 * Runs a point from the start to the target over time, each axis shaped by its own curve, and
 * returns a step that chases that point instead of setting the position. OnActivated fixes the
 * start and the duration, so a target set later moves the path's end but not its timing.
 */
using UnityEngine;

public class PositionOverTimeByForce : BaseMove, ITargetableMove {

	[SerializeField]
	private float duration = -1;

	private float timer;

	[SerializeField]
	private AnimationCurve posX = new AnimationCurve(new Keyframe(0, 0));

	[SerializeField]
	private AnimationCurve posY = new AnimationCurve(new Keyframe(0, 0));

	[SerializeField]
	private AnimationCurve posZ = new AnimationCurve(new Keyframe(0, 0));

	private Vector3 initialPosition = Vector3.zero;

	[SerializeField]
	private Vector3 targetPosition = Vector3.zero;

	private Vector3 currentPosition = Vector3.zero;

	private Vector3 lastPos;

	

	public override void OnActivated() {
		initialPosition = transform.position;
		currentPosition = initialPosition;

		// Duration is distance over Speed; a target equal to the start gives zero duration, and
		// the curves are then taken at their end.
		duration = Vector3.Distance(initialPosition, targetPosition) / Speed;
		timer = 0;
	}

	public override Vector3 Move(float deltaTime, float blending) {
		// Time advances only by the part not blended out; with blending 0.25 and a 0.02 s frame,
		// timer grows by 0.015, and at blending 1 the point stops.
		timer += deltaTime * (1 - blending);

		float t = duration != 0 ? timer / duration : 1;
		Vector3 curveProgress = new Vector3(posX.Evaluate(t), posY.Evaluate(t), posZ.Evaluate(t));

		// LerpUnclamped lets curve values above 1 or below 0 carry the point past the target or
		// back behind the start.
		currentPosition = new Vector3(
			Mathf.LerpUnclamped(initialPosition.x, targetPosition.x, curveProgress.x), 
			Mathf.LerpUnclamped(initialPosition.y, targetPosition.y, curveProgress.y),
			Mathf.LerpUnclamped(initialPosition.z, targetPosition.z, curveProgress.z));

		// Speed ranges from a tenth to full as the body trails the point by 0 to 0.1 units; Lerp
		// clamps, so any gap of 0.1 or more uses full Speed.
		float s = Mathf.Lerp (Speed / 10, Speed, Vector3.Distance(transform.position, currentPosition) / 0.1f);
		Vector3 velocity = s * deltaTime * (currentPosition - transform.position).normalized;

		return velocity;
	}

	void OnDrawGizmosSelected() {
		if (!enabled) {
			return;
		}

		// Start and Target position
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(initialPosition, 0.2f);
		Gizmos.DrawSphere(targetPosition, 0.2f);
		Gizmos.DrawLine(initialPosition, targetPosition);

		// Curve position
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(currentPosition, 0.1f);
		Gizmos.DrawLine(transform.position, currentPosition);

		Gizmos.color = Color.cyan;
		Gizmos.DrawWireSphere(currentPosition, 0.1f);
		Gizmos.DrawWireSphere(targetPosition, 0.05f);

		Debug.DrawLine(lastPos, transform.position, Color.cyan, duration + 2.0f);
		lastPos = transform.position;
	}

	public void SetTargetPosition(Vector3 position) {
		targetPosition = position;
	}

	public bool TargetReached() {
		// 0.0025 is 0.05 squared, so the target counts as reached within 0.05 units.
		return Vector3.SqrMagnitude(transform.position - targetPosition) < 0.0025000002f;
	}

}
