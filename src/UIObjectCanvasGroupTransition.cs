/*
 * Fades a CanvasGroup's alpha the same way as the Graphic-based transition. It also keeps the
 * group non-interactable during transitions and after exit, and enables interaction only when the
 * enter transition completes.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class UIObjectCanvasGroupTransition : UIObjectTransition
{
	[SerializeField]
	private float enterAlpha = 0f;
	[SerializeField]
	private float exitAlpha = 0f;
	[SerializeField]
	private float defaultAlpha = 1f;
	private float from = 0f;
	private float to = 1f;

	private CanvasGroup cg;

	protected override void Awake()
	{
        cg = GetComponent< CanvasGroup >();
        cg.interactable = false;
		Alpha = enterAlpha;
		base.Awake();
	}

	protected override void OnEnter(Vector2 transitionDir)
	{
		// Starting from the current alpha keeps an interrupted fade from jumping.
		from = Alpha;
		to = defaultAlpha;
        cg.interactable = false;
	}

	protected override void OnExit(Vector2 transitionDir)
	{
		from = Alpha;
		to = exitAlpha;
        cg.interactable = false;
	}

	protected override void TransitionUpdate(float t)
	{
		Alpha = Mathf.Lerp(from, to, transitionParams.curve.Evaluate(t));
	}

    private float Alpha
	{
		get { return cg.alpha; }
        set { cg.alpha = value; }
	}

    protected override void OnEnterDone()
    {
        base.OnEnterDone();
        // This is the only place interaction is switched on. Every enter and exit turns it off
        // again.
        cg.interactable = true;
    }
}
