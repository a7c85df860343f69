/*
 * Scales this transform as a UIObjectTransition, starting at enterScale in Awake. Entering lerps
 * from enterScale to defaultScale and exiting lerps from defaultScale to exitScale, both through
 * the transition curve.
 */
using UnityEngine;

public class UIObjectScaleTransition : UIObjectTransition {
	[SerializeField]
	private Vector3 enterScale = Vector3.zero;
	[SerializeField]
	private Vector3 defaultScale = Vector3.one;
	[SerializeField]
	private Vector3 exitScale = Vector3.zero;
	private Vector3 from = Vector3.zero;
	private Vector3 to = Vector3.zero;
	
	protected override void Awake()
	{
		base.Awake();
        transform.localScale = enterScale;
	}

	protected override void OnEnter(Vector2 transitionDir)
	{
		// Enter and exit start from fixed scales, not from the current scale.
		from = enterScale;
		to = defaultScale;
	}

	protected override void OnExit(Vector2 transitionDir)
	{
		from = defaultScale;
		to = exitScale;
	}

	protected override void TransitionUpdate(float t)
	{
        transform.localScale = Vector3.Lerp(from, to, transitionParams.curve.Evaluate(t));
	}
}
