/*
 * Slides a RectTransform by offsets measured from its anchored position at Start: enter, default
 * (rest) and exit. Each frame lerps between two of these offsets through the transition curve.
 */
using UnityEngine;

public class UIObjectMoveTransition : UIObjectTransition
{
	[SerializeField]
	private Vector3 enterPosition = Vector3.zero;
	[SerializeField]
	private Vector3 defaultPosition = Vector3.zero;
	[SerializeField]
	private Vector3 exitPosition = Vector3.zero;
	private Vector3 from = Vector3.zero;
    private Vector3 to = Vector3.zero;

    private Vector3 origin = Vector3.zero;

	private RectTransform rectTransform;

    // Use this for initialization
	protected override void Awake()
	{
		base.Awake();
		rectTransform = GetComponent<RectTransform>();
	}

	void Start()
	{
		origin = rectTransform.anchoredPosition3D;
		rectTransform.anchoredPosition3D = origin + enterPosition;
	}

    protected override void OnEnter(Vector2 transitionDir)
	{
        from = enterPosition;
        to = defaultPosition;

		// A nonzero horizontal direction replaces the entry x offset's sign with the direction's
		// sign. For example, enterPosition.x 300 with direction x -1 gives -300.
		if(transitionDir.x != 0)
			from.x = Mathf.Abs(from.x) * Mathf.Sign(transitionDir.x);
    }

	protected override void OnExit(Vector2 transitionDir)
	{
		from = defaultPosition;
		to = exitPosition;

		// Exit uses the opposite sign, so the object leaves on the other side.
		if(transitionDir.x != 0)
            to.x = Mathf.Abs(to.x) * -Mathf.Sign(transitionDir.x);
	}

	protected override void TransitionUpdate(float t)
	{
        rectTransform.anchoredPosition3D = origin + Vector3.Lerp(from, to, transitionParams.curve.Evaluate(t));
	}
}
