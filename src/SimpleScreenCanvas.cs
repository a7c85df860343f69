using UnityEngine;

/// <summary>
/// A screen whose enter and exit run the transition controllers in its hierarchy, and whose
/// showing and hiding fade it with its UIScreenAlphaHider.
/// </summary>
[RequireComponent(typeof(UIScreenAlphaHider))]
public class SimpleScreenCanvas : ScreenCanvas
{
	protected override void OnEnter(Vector2 transitionDir)
	{
		foreach (UIObjectTransitionController c in GetComponentsInChildren<UIObjectTransitionController>())
			c.Enter(transitionDir);
	}

	protected override void OnExit(Vector2 transitionDir)
	{
		foreach (UIObjectTransitionController c in GetComponentsInChildren<UIObjectTransitionController>())
			c.Exit(transitionDir);
	}

	protected override void OnShow(bool fromEnter)
	{
		GetComponent<UIScreenAlphaHider>().OnShow(fromEnter);
	}

	protected override void OnHide(bool toExit)
	{
		GetComponent<UIScreenAlphaHider>().OnHide(toExit);
	}

	protected override void OnFocus()
	{
	}

	protected override void OnUnfocus()
	{
	}
}
