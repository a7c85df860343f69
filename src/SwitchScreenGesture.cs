/*
 * Turns a mouse drag on a visible, unlocked screen into a screen change. Press, hold and release
 * all feed CheckGesture. A drag held at least 0.1 unscaled seconds and longer than the threshold
 * picks one of four configured directions by its dominant axis. That direction either goes back or
 * adds a new screen. The completed flag allows at most one change per press, until Reset or the
 * guard in Update clears it.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(ScreenCanvas))]
public class SwitchScreenGesture : Singleton<SwitchScreenGesture>
{
	[Serializable]
	public struct DragScreen
	{
		public bool enabled;

		public bool GoBack;

		public ScreenCanvas screenPrefab;
	}

	private ScreenCanvas myScreenCanvas;

	[SerializeField]
	private DragScreen left;

	[SerializeField]
	private DragScreen right;

	[SerializeField]
	private DragScreen up;

	[SerializeField]
	private DragScreen down;

	private float minDragDistance;

	private bool swipeActive;

	private float pressedTime = -1f;

	private Vector3 pressedPosition = Vector3.zero;

	private Vector3 currentPosition = Vector3.zero;

	private bool pressed;

	private bool completed;

	protected override void Awake()
	{
		base.Awake();
		myScreenCanvas = GetComponent<ScreenCanvas>();
		// The drag threshold is a tenth of the smaller screen side; on 1920x1080 that is min(192,
		// 108) = 108 pixels.
		minDragDistance = Mathf.Min(Screen.width / 10f, Screen.height / 10f);
		Reset();
	}

	private void Update()
	{
		// Pressing is cleared while locked, hidden or disabled, so a drag that began before then
		// cannot finish a swipe, and a swipe completed before then does not hold back the next one.
		if (Singleton<UIWidgetMaker>.Instance.IsScreenLocked() || !myScreenCanvas.IsVisible || !swipeActive)
		{
			pressed = false;
			completed = false;
			return;
		}
		if (Input.GetMouseButtonDown(0))
		{
			CursorDown(Input.mousePosition);
		}
		if (Input.GetMouseButton(0) && pressed)
		{
			CheckGesture();
		}
		if (Input.GetMouseButtonUp(0))
		{
			CursorUp(Input.mousePosition);
		}
	}

	private void CursorDown(Vector3 pos)
	{
		if (!pressed)
		{
			pressed = true;
			pressedTime = Time.unscaledTime;
			pressedPosition = pos;
			CheckGesture();
		}
	}

	private void CursorUp(Vector3 pos)
	{
		if (pressed)
		{
			pressed = false;
			// A final check on release lets a quick drag still complete using its last position.
			CheckGesture();
			Reset();
		}
	}

	private void CheckGesture()
	{
		if (completed)
		{
			return;
		}
		currentPosition = Input.mousePosition;
		float minPressTime = 0.1f;
		// A drag that starts right after the press is ignored until 0.1 seconds have passed.
		if (Time.unscaledTime - pressedTime < minPressTime)
		{
			return;
		}
		Vector3 dragDelta = currentPosition - pressedPosition;
		if (dragDelta.magnitude > minDragDistance)
		{
			// Equal magnitudes take the vertical branch; delta (120, -30) picks right, while (50,
			// -200) picks down.
			if (Mathf.Abs(dragDelta.x) > Mathf.Abs(dragDelta.y))
			{
				CompleteGesture((!(dragDelta.x > 0f)) ? left : right);
			}
			else
			{
				CompleteGesture((!(dragDelta.y > 0f)) ? down : up);
			}
		}
	}

	private void CompleteGesture(DragScreen ds)
	{
		// A disabled direction leaves completed false, so the same press can still finish in
		// another direction.
		if (ds.enabled)
		{
			if (ds.GoBack)
			{
				myScreenCanvas.GoBack();
				completed = true;
				return;
			}
			completed = true;
			ScreenCanvas.AddScreen(ds.screenPrefab);
		}
	}

	public void SwipeActive(bool value)
	{
		swipeActive = value;
	}

	private void Reset()
	{
		pressedTime = -1f;
		pressedPosition = Vector3.zero;
		currentPosition = Vector3.zero;
		completed = false;
		swipeActive = true;
	}
}
