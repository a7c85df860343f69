/*
 * Moves the object from one local position to another along a curve, then attaches AutoDestroy
 * with the same duration as the move.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;
using UnityEngine;
public class GenieBuildingNotification : MonoBehaviour {
	[SerializeField]
	private Vector3 from = Vector3.zero;
	[SerializeField]
	private Vector3 to = Vector3.zero;
	[SerializeField]
	private AnimationCurve interpolationCurve = new AnimationCurve(new Keyframe(0,0), new Keyframe(1,1));

	[SerializeField]
	private float interpolationTime = 2;

	void Awake(){
		// Places the object at its start point straight away rather than waiting for the first
		// interpolation update.
		transform.localPosition = from;
		InterpolationController.CreateInterpolation<PositionInterpolation>().Init(transform, from, to, InterpolationFunctions.CustomInterpolationFunction(interpolationCurve), interpolationTime, 0, true, null);
		
		// AutoDestroy's time comes from interpolationTime, so changing the move's duration also
		// changes this value.
		AutoDestroy autoDestroy = gameObject.AddComponent<AutoDestroy>();
		autoDestroy.time = interpolationTime;
	}
}
