/*
 * A ScreenCanvas that overrides the enter, exit, show, hide, focus and unfocus hooks with empty
 * bodies, so none of them adds its own behavior.
 */
using UnityEngine;

public class ScreenCanvasReplacer : ScreenCanvas
{
	protected override void OnEnter(Vector2 transitionDir)
	{
	}

	protected override void OnExit(Vector2 transitionDir)
	{
	}

	protected override void OnShow(bool fromEnter)
	{
	}

	protected override void OnHide(bool toExit)
	{
	}

	protected override void OnFocus()
	{
	}

	protected override void OnUnfocus()
	{
	}
}
