/*
 * Pins this object each late frame to an edge or to the center of the camera view, choosing each
 * axis separately. It uses points from the CameraController singleton plus an offset, and an axis
 * set to none keeps its current coordinate.
 */
using UnityEngine;

public class ViewportAnchor : MonoBehaviour 
{
	public enum HorizontalAnchor
	{
		none,
		left,
		center,
		right
	}

	public enum VerticalAnchor
	{
		none,
		bottom,
		middle,
		top
	}

	[SerializeField] HorizontalAnchor horizontalAnchor;
	[SerializeField] VerticalAnchor verticalAnchor;
	[SerializeField] float horizontalOffset;
	[SerializeField] float verticalOffset;

	void LateUpdate () 
	{
		// Starting from the current position keeps z, and any axis set to none, unchanged.
		var newPosition = transform.position;

		switch (horizontalAnchor) 
		{
			case HorizontalAnchor.left:
				newPosition.x = Singleton<CameraController>.Instance.leftMid.x + horizontalOffset;
				break;
			case HorizontalAnchor.center:
				newPosition.x = Singleton<CameraController>.Instance.center.x + horizontalOffset;
				break;
			case HorizontalAnchor.right:
				newPosition.x = Singleton<CameraController>.Instance.rightMid.x + horizontalOffset;
				break;
			case HorizontalAnchor.none:
				break;
		}

		switch (verticalAnchor) 
		{
			case VerticalAnchor.bottom:
				// E.g. bottom with a verticalOffset of 0.5 places the object half a unit above
				// midBot's y.
				newPosition.y = Singleton<CameraController>.Instance.midBot.y + verticalOffset;
				break;
			case VerticalAnchor.middle:
				newPosition.y = Singleton<CameraController>.Instance.center.y + verticalOffset;
				break;
			case VerticalAnchor.top:
				newPosition.y = Singleton<CameraController>.Instance.midTop.y + verticalOffset;
				break;
			case VerticalAnchor.none:
				break;
		}

		transform.position = newPosition;
	}
}
