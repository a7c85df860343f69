using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A screen of the game's one stack of screens. AddScreen makes a screen from its prefab on top,
/// hiding and unfocusing the one below; RemoveScreen exits the top one and, once its transitions
/// are done, destroys it and shows and focuses the one below again.
/// </summary>
public abstract class ScreenCanvas : MonoBehaviour
{
	// Destroyed screens (a scene unload) compare equal to null and are dropped on the next look.
	private static readonly List<ScreenCanvas> screens = new List<ScreenCanvas>();

	private bool entering;
	private bool exiting;

	/// <summary>The prefab this screen was made from.</summary>
	public ScreenCanvas prefab { get; private set; }

	public bool IsVisible { get; private set; }

	protected abstract void OnEnter(Vector2 transitionDir);
	protected abstract void OnExit(Vector2 transitionDir);
	protected abstract void OnShow(bool fromEnter);
	protected abstract void OnHide(bool toExit);
	protected abstract void OnFocus();
	protected abstract void OnUnfocus();

	private static ScreenCanvas Top
	{
		get
		{
			screens.RemoveAll(s => s == null);
			return screens.Count > 0 ? screens[screens.Count - 1] : null;
		}
	}

	public static ScreenCanvas AddScreen(ScreenCanvas screenPrefab)
	{
		GameEventDispatcher.StartSwitchScreenCanvas(screenPrefab);

		ScreenCanvas below = Top;
		ScreenCanvas screen = Instantiate(screenPrefab);
		screen.prefab = screenPrefab;
		screen.gameObject.SetActive(true);
		screens.Add(screen);

		if (below != null)
		{
			below.Hide(false);
			below.OnUnfocus();
		}

		// The enter lasts as long as the slowest of its transitions.
		float enterTime = 0f;
		foreach (UIObjectTransition t in screen.GetComponentsInChildren<UIObjectTransition>())
			enterTime = Mathf.Max(enterTime, t.enterParams.delay + t.enterParams.time);
		screen.entering = true;
		screen.StartCoroutine(Utils.DelayedExecute(() => screen.entering = false, enterTime, true));

		screen.OnEnter(Vector2.zero);
		screen.Show(true);
		screen.OnFocus();
		return screen;
	}

	public static void RemoveScreen()
	{
		ScreenCanvas screen = Top;
		if (screen == null || screen.exiting)
			return;

		screen.exiting = true;
		screen.Hide(true);
		screen.OnUnfocus();
		screen.OnExit(Vector2.zero);
		screen.CheckExitDone();
	}

	public static ScreenCanvas GetCurrentScreenCanvasPrefab()
	{
		ScreenCanvas top = Top;
		return top != null ? top.prefab : null;
	}

	public static bool InTransition()
	{
		screens.RemoveAll(s => s == null);
		return screens.Exists(s => s.entering || s.exiting);
	}

	public void GoBack()
	{
		if (Top == this)
			RemoveScreen();
	}

	/// <summary>
	/// Called when a transition controller of this screen has done its exit: the screen's exit is
	/// done when none of them is still exiting.
	/// </summary>
	public void CheckExitDone()
	{
		if (!exiting)
			return;
		foreach (UIObjectTransitionController c in GetComponentsInChildren<UIObjectTransitionController>())
		{
			if (c.IsExiting)
				return;
		}

		exiting = false;
		bool wasTop = Top == this;
		screens.Remove(this);
		Destroy(gameObject);

		ScreenCanvas below = Top;
		if (wasTop && below != null)
		{
			below.Show(false);
			below.OnFocus();
		}
	}

	private void Show(bool fromEnter)
	{
		IsVisible = true;
		OnShow(fromEnter);
	}

	private void Hide(bool toExit)
	{
		IsVisible = false;
		OnHide(toExit);
	}
}
