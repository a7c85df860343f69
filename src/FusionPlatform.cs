using UnityEngine;

/// <summary>The platform where avatars are put to be fused: they stand on it as its children.</summary>
public class FusionPlatform : Singleton<FusionPlatform>
{
	public int getAvatarCount()
	{
		return GetComponentsInChildren<Avatar>().Length;
	}

	/// <summary>Takes every avatar off the platform.</summary>
	public void Clear()
	{
		foreach (Avatar avatar in GetComponentsInChildren<Avatar>())
		{
			Pool.Destroy(avatar.gameObject);
		}
	}
}
