/*
 * Pulls this object toward targetTransform with a damped spring each physics step, doing nothing
 * without a target.
 */
using UnityEngine;

public class SpitterSection : MonoBehaviour {

	[SerializeField]
	private Transform targetTransform;
	[SerializeField]
	private float springStiffness = 160f;
	[SerializeField]
	private float springDamping = 120f;
	[SerializeField]
	private float springDampingDist = 1f;

	private Vector3 velocity = Vector3.zero;

	private void FixedUpdate(){
		if (targetTransform == null) {
			return;
		}

		Vector3 diff = targetTransform.position - transform.position;
		Vector3 force = Vector3.zero;
		// Damping falls from full at the target to a tenth at springDampingDist or farther, since
		// Lerp clamps its fraction.
		float damping = springDamping * Mathf.Lerp (1f, 0.1f, diff.magnitude / springDampingDist);
		force = springStiffness * diff - damping * velocity;
		velocity += force * Time.deltaTime;
		transform.position += velocity * Time.deltaTime;
	}
}
