/*
 * Steers in a straight line toward each point of Path in turn at a fixed speed and returns that
 * frame's step. Once every point is passed the step is zero. In the editor it also draws the
 * heading and a small cross at each point.
 */
using UnityEngine;

public class PathMove : BaseMove {
	public Vector3[] Path;
	private int currentTargetIndex = 0;

	[SerializeField]
	private float speed = 1.0f;

	private Vector3 currentDir = Vector3.zero;

	public override void OnActivated() {
		currentDir = Vector3.zero;

		if(currentTargetIndex < Path.Length) {
			currentDir = Path[currentTargetIndex] - transform.position;
		}

		currentDir.Normalize();
	}

	public override Vector3 Move(float deltaTime, float blending) {
		Vector3 velocity = Vector3.zero;

		// A point counts as reached within 0.2 units; the heading is recomputed only then, so it
		// stays fixed between points even if something else pushes the body.
		if(currentTargetIndex < Path.Length && Vector3.Distance(transform.position, Path[currentTargetIndex]) < 0.2f) {
			currentTargetIndex++;

			if(currentTargetIndex < Path.Length) {
				currentDir = Path[currentTargetIndex] - transform.position;
				currentDir.Normalize();
			} else {
				currentDir = Vector3.zero;
			}
		}

		velocity = currentDir * deltaTime * speed;

		if (Application.isEditor) {
			Debug.DrawLine (this.transform.position, this.transform.position +currentDir, Color.green);
			foreach(Vector3 v in Path) {
				Debug.DrawLine(v + Vector3.left * 0.1f, v + Vector3.right * 0.1f, Color.green);
				Debug.DrawLine(v + Vector3.up * 0.1f, v + Vector3.down * 0.1f, Color.green);
				Debug.DrawLine(v + Vector3.forward * 0.1f, v + Vector3.back * 0.1f, Color.green);
			}
		}

		return velocity;
	}
}
