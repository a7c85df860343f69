/*
 * Keeps a UI element over a world transform: Setup sets the target and optional offsets, then
 * LateUpdate projects the target through the main camera into canvas pixels each frame.
 */
using UnityEngine;

public class FollowIngameObject : MonoBehaviour {
	[SerializeField]
	private Vector3 ingameOffset;

	[SerializeField]
	private Vector2 uiOffset;

	private Transform target;

	private void Awake() {
		enabled = false;
	}

	public void Setup(Transform target, Vector3? ingameOffset = null, Vector2? uiOffset = null) {
		this.target = null;

		if(ingameOffset != null) {
			this.ingameOffset = ingameOffset.Value;
		}

		if(uiOffset != null) {
			this.uiOffset = uiOffset.Value;
		}

		if(target != null) {
			this.target = target;
			// Placing the element at once means it already sits in position before its next
			// LateUpdate.
			LateUpdate();
		}

		enabled = (this.target != null);
	}

	private void LateUpdate() {
		if(target == null) {
			enabled = false;
			return;
		}

		Vector3  worldPos        = target.position + ingameOffset;
		Vector2  worldPosOnCam   = Camera.main.WorldToViewportPoint(worldPos);
		// Viewport coordinates run from 0 to 1, so x 0.5 on a 1920-pixel canvas gives 960.
		Vector2  worldPosOnCanvas = new Vector2(
			(GetComponentInParent<Canvas>().pixelRect.size.x * worldPosOnCam.x), (GetComponentInParent<Canvas>().pixelRect.size.y * worldPosOnCam.y)
		) + uiOffset;
		
		transform.position = worldPosOnCanvas;
	}
}
