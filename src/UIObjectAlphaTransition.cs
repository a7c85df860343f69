/*
 * Fades a UI Graphic's color alpha as a UIObjectTransition. The alpha starts at enterAlpha.
 * Entering fades to defaultAlpha and exiting fades to exitAlpha, with each step shaped by the
 * transition curve.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Graphic))]
public class UIObjectAlphaTransition : UIObjectTransition
{
	[SerializeField]
	private float enterAlpha = 0f;
	[SerializeField]
	private float exitAlpha = 0f;
	[SerializeField]
	private float defaultAlpha = 1f;
	private float from = 0f;
	private float to = 1f;

	private Graphic graphic;

	protected override void Awake()
	{
		base.Awake();
		graphic = GetComponent<Graphic>();
		Alpha = enterAlpha;
	}

	protected override void OnEnter(Vector2 transitionDir)
	{
		// Starting from the current alpha lets an interrupted fade continue without jumping.
		from = Alpha;
		to = defaultAlpha;
	}

	protected override void OnExit(Vector2 transitionDir)
	{
		from = Alpha;
		to = exitAlpha;
	}

	protected override void TransitionUpdate(float t)
	{
		Alpha = Mathf.Lerp(from, to, transitionParams.curve.Evaluate(t));
	}

    private float Alpha
	{
		get { return graphic.color.a; }
		// Color is a struct, so it is copied, changed and assigned back to graphic.color.
		set { 
			var color = graphic.color;
			color.a = value;
			graphic.color = color;
		}
	}
}
