using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the UI widgets shown over the screens. A widget that locks the screen counts itself in
/// screenLocks while it is up, and screen gestures wait for it.
/// </summary>
public class UIWidgetMaker : Singleton<UIWidgetMaker>
{
	[SerializeField]
	private GameObject fusedAvatarStatsPrefab;

	private int screenLocks;

	public bool IsScreenLocked()
	{
		return screenLocks > 0;
	}

	/// <summary>
	/// Shows an avatar's stats (its name and rarity) until the widget's button closes it, which
	/// calls onExit; with lockScreen the screen stays locked meanwhile.
	/// </summary>
	public void MakeFusedAvatarStats(AvatarSettings settings, System.Action onExit, bool lockScreen)
	{
		GameObject widget = Pool.Instantiate(fusedAvatarStatsPrefab);
		widget.transform.SetParent(transform, false);
		widget.GetComponentInChildren<Text>().text = settings.avatarName;
		widget.GetComponentInChildren<RarityTag>().SetRarity(settings.avatarRarity);

		if (lockScreen)
		{
			screenLocks++;
		}

		Button button = widget.GetComponentInChildren<Button>();
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(() =>
		{
			if (lockScreen)
			{
				screenLocks--;
			}
			Pool.Destroy(widget);
			onExit();
		});
	}
}
