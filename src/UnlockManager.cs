using TaldeDex;
using UnityEngine;

/// <summary>
/// Knows which avatar unlocks next. A gem bird carries its gem: killing the bird unlocks the
/// avatar, losing it cancels the unlock and the avatar stays next.
/// </summary>
public class UnlockManager : Singleton<UnlockManager>
{
	/// <summary>The avatar prefabs in the order they unlock.</summary>
	[SerializeField]
	private Avatar[] unlockOrder;

	private int nextUnlock;

	/// <summary>The gem of the next unlock: the settings of the avatar it unlocks, with its rarity.</summary>
	public AvatarSettings GetUnlockGem()
	{
		return AvatarSettings.GetSettings(unlockOrder[nextUnlock]);
	}

	/// <summary>Gives the next avatar and moves on to the one after it; the last one stays next.</summary>
	public Avatar ConsumeNextUnlock()
	{
		Avatar avatar = unlockOrder[nextUnlock];
		nextUnlock = Mathf.Min(nextUnlock + 1, unlockOrder.Length - 1);
		Log.d("UnlockManager: {0} unlocked", avatar.name);
		return avatar;
	}

	/// <summary>Drops the pending unlock: nothing is given.</summary>
	public void CancelUnlock()
	{
		Log.d("UnlockManager: unlock of {0} cancelled", unlockOrder[nextUnlock].name);
	}
}
