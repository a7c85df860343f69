/*
 * Returns a step whose velocity on each axis is range[0] plus range[1] times that axis's curve at
 * normalized time. Timer runs slower while blended and is scaled by the mover's speed factor.
 */
using UnityEngine;

public class VelocityOverTimeMove : BaseMove {
	protected float timer;
	
	[System.Serializable] public class VelocityCurve {
		public Vector2 range = new Vector2(0.0f, 1.0f);
		public AnimationCurve curve = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f));
	}

	[SerializeField]
	protected float duration = 1f;


	[SerializeField]
	protected VelocityCurve velX = new VelocityCurve();

	[SerializeField]
	protected VelocityCurve velY = new VelocityCurve();

	[SerializeField]
	protected VelocityCurve velZ = new VelocityCurve();

	private Vector3 debugVelocity = Vector3.zero;

	public override void OnActivated() {
		timer = 0;
	}

	public override Vector3 Move(float deltaTime, float blending) {
		timer += deltaTime * (1 - blending) * mover.GetSpeedFactor();

		float normalTime = timer / duration;
		// With range (0, 1) and the default curve, halfway through the duration the x velocity is
		// 0.5 before Speed and deltaTime apply.
		Vector3 velocity = new Vector3(velX.range[0] + velX.range[1] * velX.curve.Evaluate(normalTime), velY.range[0] + velY.range[1] * velY.curve.Evaluate(normalTime), velZ.range[0] + velZ.range[1] * velZ.curve.Evaluate(normalTime));
		debugVelocity = velocity;

		return velocity * deltaTime * Speed;
	}

	void OnDrawGizmosSelected() {
		if (!enabled) {
			return;
		}

		Gizmos.color = Color.red;
		Gizmos.DrawLine(transform.position, transform.position + debugVelocity);
	}

}
