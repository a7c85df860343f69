/*
 * Shows and enables this control only while FusionPlatform reports at least one avatar, checking
 * every frame; Clear empties the platform.
 */
using UnityEngine;

public class ClearFussionButton : MonoBehaviour
{
	CanvasGroup cg;

	void Start()
	{
		cg = GetComponent<CanvasGroup>();

		// Stays hidden and unclickable until the first Update checks the avatar count.
		cg.alpha = 0.0f;
		cg.interactable = false;
	}

	void Update()
	{
		bool hasAvatar = Singleton<FusionPlatform>.Instance.getAvatarCount() > 0;

		cg.alpha = hasAvatar ? 1 : 0;
		cg.interactable = hasAvatar;
	}

	public void Clear()
	{
		Singleton<FusionPlatform>.Instance.Clear();
	}
}
