using UnityEngine;

/// <summary>
/// Makes the UI widgets shown over the screens. A widget that locks the screen counts itself in
/// screenLocks while it is up, and screen gestures wait for it.
/// </summary>
public class UIWidgetMaker : Singleton<UIWidgetMaker>
{
	private int screenLocks;

	public bool IsScreenLocked()
	{
		return screenLocks > 0;
	}
}
