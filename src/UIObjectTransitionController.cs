using System;
using UnityEngine;

/// <summary>
/// Drives the UIObjectTransitions on its object: Enter and Exit raise OnEnter and OnExit, and each
/// transition calls DoneExit when its exit ends. When all have, the exit is done and the screen
/// it belongs to hears it.
/// </summary>
public class UIObjectTransitionController : MonoBehaviour
{
	public event Action<Vector2> OnEnter;
	public event Action<Vector2> OnExit;

	// Mirrors the transitions, which take an exit only while shown and an enter only while not.
	private bool isVisible;
	private int exitsLeft;

	public bool IsExiting { get { return exitsLeft > 0; } }

	public void Enter(Vector2 transitionDir = default(Vector2))
	{
		// An enter during an exit restarts the transitions, so their exit will not be done.
		isVisible = true;
		exitsLeft = 0;
		if (OnEnter != null)
			OnEnter(transitionDir);
	}

	public void Exit(Vector2 transitionDir = default(Vector2))
	{
		if (isVisible)
		{
			isVisible = false;
			exitsLeft = OnExit == null ? 0 : OnExit.GetInvocationList().Length;
		}
		if (OnExit != null)
			OnExit(transitionDir);
	}

	public void DoneExit()
	{
		if (exitsLeft > 0 && --exitsLeft == 0)
		{
			ScreenCanvas screen = GetComponentInParent<ScreenCanvas>();
			if (screen != null)
				screen.CheckExitDone();
		}
	}
}
