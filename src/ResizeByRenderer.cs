/*
 * Every LateUpdate, in edit mode as well as play mode, scales this object's x and/or y so its
 * renderer's bounds match targetRenderer's bounds plus an offset. Resize skips the work if either
 * renderer is missing or disabled.
 */
using UnityEngine;

[RequireComponent (typeof (Renderer))]
[ExecuteInEditMode]
public class ResizeByRenderer : MonoBehaviour {
	
	public Renderer targetRenderer;
	
	[SerializeField]
	private bool adjustHorizontal;
	
	[SerializeField]
	private float horizontalOffset;
	
	[SerializeField]
	private bool adjustVertical;

	[SerializeField]
	private float verticalOffset;
	
	private Renderer _myRenderer;
	/// <summary>
	/// Looks up the Renderer once and then reuses it.
	/// </summary>
	private Renderer myRenderer {
		get {
			if (_myRenderer == null) {
				_myRenderer = GetComponent<Renderer>();
			}
			return _myRenderer;
		}
	}
	
	void LateUpdate () {
		Resize();
	}
	
	/// <summary>
	/// Runs Resize before drawing, so the yellow box shows the result.
	/// </summary>
	void OnDrawGizmosSelected () {
		if (targetRenderer == null || myRenderer == null) {
			return;
		}
		Resize();
		Bounds realBounds = targetRenderer.bounds;
		Bounds calcBounds = myRenderer.bounds;
		Gizmos.DrawWireCube(realBounds.center, realBounds.size);
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireCube(calcBounds.center, calcBounds.size);
	}
	
	public void Resize () {
		if (targetRenderer == null || targetRenderer.enabled == false) {
			return;
		}
		
		if (myRenderer == null || myRenderer.enabled == false) {
			return;
		}
		
		Bounds realBounds = targetRenderer.bounds;
		Bounds calcBounds = myRenderer.bounds;
		Vector3 scale = transform.localScale;
		
		if (adjustHorizontal) {
			// Own width divided by current scale gives the width at scale 1. Example: target width
			// 4, own width 2 at scale 2, giving 1 per unit and scale 4 plus offset. Results below
			// 1 are raised to 1.
			scale.x = Mathf.Clamp(((realBounds.size.x / (calcBounds.size.x / transform.localScale.x)) + horizontalOffset), 1, float.MaxValue);
			// 0/0 yields NaN, which the clamp does not catch.
			if (float.IsNaN(scale.x)) {
				scale.x = 1f;
			}
		}
		
		if (adjustVertical) {
			scale.y = Mathf.Clamp(((realBounds.size.y / (calcBounds.size.y / transform.localScale.y)) + verticalOffset), 1, float.MaxValue);
			if (float.IsNaN(scale.y)) {
				scale.y = 1f;
			}
		}
		
		transform.localScale = scale;
	}
}
