/*
 * Moves along a fixed direction with constant acceleration: speed starts at initialVelocity, rises
 * by acceleration each second, and each step is direction times speed times deltaTime.
 */
using UnityEngine;

public class UAMMove : BaseMove {
	[SerializeField]
	private float initialVelocity;

	[SerializeField]
	private float acceleration;


	
	[SerializeField]
	private bool autoAdjustDirX;


	private float velocity;
	[SerializeField]
	private Vector3 direction = Vector3.zero;

	

	public override void OnActivated() {
		direction.Normalize();
		velocity = initialVelocity;

		// Points x toward the origin: a body at negative x heads right, one at zero or positive x
		// heads left.
		if(autoAdjustDirX) {
			if(transform.position.x < 0) {
				direction.x = Mathf.Abs(direction.x);
			} else {
				direction.x = -Mathf.Abs(direction.x);
			}
		}
	}

	public override Vector3 Move(float deltaTime, float blending) {
		velocity = velocity + acceleration * deltaTime;
		return direction * velocity * deltaTime;
	}

    public void SetDirection(Vector3 direction) {
        direction.Normalize();
        this.direction = direction;
    }
}
