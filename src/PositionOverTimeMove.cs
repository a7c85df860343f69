/*
 * Moves the body along a curve-shaped path from its start to a target over a duration, returning
 * each frame the difference between the new and the previous path point. If the body has drifted
 * from the last path point, that drift is added to this frame's target and a share of it is fed
 * back in the step. With relative set, the target is an offset turned into a world point on
 * activation or on SetTargetPosition.
 */
using UnityEngine;

public class PositionOverTimeMove : BaseMove, ITargetableMove {

	[SerializeField]
	private bool calculateDuration = true;

	[SerializeField]
	private float duration = -1;

	[SerializeField]
	private AnimationCurve posX = new AnimationCurve(new Keyframe(0, 0));

	[SerializeField]
	private AnimationCurve posY = new AnimationCurve(new Keyframe(0, 0));

	[SerializeField]
	private AnimationCurve posZ = new AnimationCurve(new Keyframe(0, 0));

	private Vector3 initialPosition = Vector3.zero;

	[SerializeField]
	private Vector3 targetPosition = Vector3.zero;

	private Vector3 prevPosition = Vector3.zero;
	private Vector3 currPosition = Vector3.zero;

	private float timer;

	public bool relative;
	public bool ignoreSetTarget;

	private Vector3 auxIniPos = Vector3.zero;
	private Vector3 auxTargPos = Vector3.zero;

	private Vector3 dev = Vector3.zero;

	private Vector3 relativeTarget;

	public override void Awake() {
		base.Awake();
		// Keeps the serialized target as the offset, so each relative activation rebuilds
		// targetPosition from it and not from an already converted world point.
		relativeTarget = targetPosition;
	}

	public override void OnActivated() {
		initialPosition = transform.position;
		prevPosition = initialPosition;
		timer = 0;

		if(calculateDuration) {
			duration = Vector3.Distance(initialPosition, targetPosition) / Speed;
		}

		dev = Vector3.zero;

		if(relative) {
			// The relative target, kept apart, is turned into a world position from here.
			targetPosition = transform.position + relativeTarget;
		}
	}

	public override Vector3 Move(float deltaTime, float blending) {
		// dev is how far the body now sits from where the previous step put it; it stays zero when
		// nothing else moves the body.
		dev = prevPosition - transform.position;
		auxIniPos = initialPosition;
		auxTargPos = targetPosition + dev;

		timer += deltaTime;

		if(calculateDuration) {
			duration = Vector3.Distance(auxIniPos, auxTargPos) / Speed;
		} else {
			// With a fixed duration, the blended part of each frame is added to the duration, so
			// blending lengthens the move while timer keeps full pace.
			duration += deltaTime * blending;
		}

		float t = timer / duration;

		Vector3 curveProgress = new Vector3(posX.Evaluate(t), posY.Evaluate(t), posZ.Evaluate(t));

		currPosition = new Vector3(
			Mathf.LerpUnclamped(auxIniPos.x, auxTargPos.x, curveProgress.x), 
			Mathf.LerpUnclamped(auxIniPos.y, auxTargPos.y, curveProgress.y),
			Mathf.LerpUnclamped(auxIniPos.z, auxTargPos.z, curveProgress.z));

		// The drift share is scaled by deltaTime over duration; for a 2 s move and a 0.02 s frame,
		// one percent of the drift is added.
		Vector3 velocity = currPosition - prevPosition + (dev * deltaTime / duration);
		prevPosition = currPosition;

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

		Gizmos.color = Color.cyan;
		Gizmos.DrawSphere(auxIniPos, 0.15f);
		Gizmos.DrawSphere(auxTargPos, 0.15f);
		Gizmos.DrawLine(auxIniPos, auxTargPos);
		
		// Curve position
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(prevPosition, 0.1f);
		Gizmos.DrawLine(transform.position, prevPosition);
	}

	public void SetTargetPosition(Vector3 position) {
		if(ignoreSetTarget) {
			return;
		}

		initialPosition = transform.position;
		prevPosition = initialPosition;

		if(relative) {
			relativeTarget = position;
			targetPosition = transform.position + position;
		} else {
			targetPosition = position;
		}

		timer = 0;
	}

	public bool TargetReached() {
		// With calculateDuration on, duration is recomputed each Move from the shifted path, so
		// this test follows the latest length.
		return timer >= duration;
	}

}
