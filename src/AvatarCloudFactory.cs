using UnityEngine;

/// <summary>Makes the avatar clouds of the unlock, each carrying its avatar to a cloud slot.</summary>
public class AvatarCloudFactory : Singleton<AvatarCloudFactory>
{
	[SerializeField]
	private UnlockAvatarCloud unlockAvatarCloudPrefab;

	private CloudSlot[] cloudSlots = new CloudSlot[0];
	private Transform cloudParent;

	public void Setup(CloudSlot[] cloudSlots, Transform cloudParent)
	{
		this.cloudSlots = cloudSlots;
		this.cloudParent = cloudParent;
	}

	/// <summary>
	/// A cloud at position, under the cloud parent, that carries the avatar to slot; to the first
	/// free cloud slot instead when slot already holds a cloud.
	/// </summary>
	public UnlockAvatarCloud CreateUnlockAvatarCloud(Avatar avatar, Vector3 position, CloudSlot slot)
	{
		if (!slot.IsFree())
		{
			slot = System.Array.Find(cloudSlots, s => s.IsFree());
		}

		UnlockAvatarCloud cloud = Pool.Instantiate(unlockAvatarCloudPrefab.gameObject, position, Quaternion.identity).GetComponent<UnlockAvatarCloud>();
		cloud.transform.SetParent(cloudParent, true);
		cloud.Carry(avatar, slot);
		return cloud;
	}
}
