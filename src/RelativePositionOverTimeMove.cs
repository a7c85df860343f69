/*
 * Moves the body by an offset over a fixed time, each frame returning the offset times the change
 * in the curve value, so the steps add up to the offset scaled by the curve's end value. An offset
 * from SetTargetPosition replaces defaultOffset for the next activation only.
 */
using UnityEngine;

public class RelativePositionOverTimeMove : BaseMove, ITargetableMove {
	[SerializeField]
	private float time;

	[SerializeField]
	private Vector3 defaultOffset;

	[SerializeField]
	private AnimationCurve positionCurve;


	private float elapsedTime;

	private Vector3 offset;
	private bool offsetSet;
	
    public override void OnActivated() {
		base.OnActivated();
		
		if (!offsetSet)	offset = defaultOffset;
		else offsetSet = false;

		elapsedTime = 0;
	}
    
    public override Vector3 Move(float deltaTime, float blending) {
		elapsedTime += deltaTime;

		float prevCurveValue = positionCurve.Evaluate((elapsedTime - deltaTime) / time);
		float curveValue = positionCurve.Evaluate(elapsedTime / time);

		if(elapsedTime <= time) {
			return offset * (curveValue - prevCurveValue);
		} else {
			// The first frame past the time adds what is left up to the curve at 1; later frames
			// return zero.
			if(elapsedTime - time > deltaTime) {
				return Vector3.zero;
			} else {
				return offset * (positionCurve.Evaluate(1) - prevCurveValue);
			}
		}
	}

	public void SetTargetPosition(Vector3 position) {
		offset = position - transform.position;
		offsetSet = true;
	}

	public bool TargetReached() {
		return elapsedTime >= time;
	}
}
