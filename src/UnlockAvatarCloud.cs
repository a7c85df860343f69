using UnityEngine;

/// <summary>
/// The cloud of an unlock: it shows the gem the bird carried and takes the unlocked avatar to its
/// cloud slot.
/// </summary>
public class UnlockAvatarCloud : ShowAvCloud
{
	public SpriteRenderer gemSprite;

	[SerializeField]
	private float speed = 5f;

	private Transform target;

	/// <summary>Takes the slot and spawns the avatar made from avPrefab in the cloud.</summary>
	public void Carry(Avatar avPrefab, CloudSlot slot)
	{
		slot.cloud = gameObject;
		target = slot.transform;
		SpawnAvatar(avPrefab);
	}

	private void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
	}
}
