/*
 * Each LateUpdate, faces the sibling Flippable toward this object's horizontal world movement,
 * inverted when the parent's world x scale is negative.
 */
using UnityEngine;

[RequireComponent(typeof(Flippable))]
public class FlipForMovement : MonoBehaviour {
	private Flippable flippable;
	private Vector3 lastPos;
	
	void OnEnable () {
		lastPos = transform.position;
		flippable = GetComponent<Flippable>();
	}
	
	void LateUpdate () {
		float xDiff = transform.position.x - lastPos.x;
		float parentScale = 1f;
		if (transform.parent)
			parentScale = Mathf.Sign(transform.parent.lossyScale.x);
		// No horizontal movement keeps the current facing.
		if (xDiff != 0)
			flippable.SetDirection(Mathf.Sign(xDiff) * parentScale);
		
		lastPos = transform.position;
	}
}
