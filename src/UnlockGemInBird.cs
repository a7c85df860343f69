/*
 * Shows the gem of the next unlock on an enemy and reacts to that enemy's death. The sprite is
 * reset each time the object leaves the pool, and OnDeath, registered on the parent IKillable,
 * either starts the unlock sequence or cancels the pending unlock.
 */
using UnityEngine;

public class UnlockGemInBird : MonoBehaviour, IPoolable {

	[SerializeField]
	private GameObject unlockGemPrefab;
	[SerializeField]
	private Sprite[] gemSprites;
	[SerializeField]
	private SpriteRenderer gemSprite;

	void Start () {
		GetComponentInParent<IKillable>().RegisterToOnDeathEvent(OnDeath);
	}

	public void PoolAwake (bool firstTime)
	{
	}

	public void PoolStart (bool firstTime)
	{
		// The rarity's enum value indexes gemSprites, so the array must follow the enum order and
		// hold an entry for each value.
		gemSprite.sprite = gemSprites[(int)Singleton<UnlockManager>.Instance.GetUnlockGem().avatarRarity]; 
	}

	public void PoolOnDestroy ()
	{
	}
	
	private void OnDeath(GameObject go,bool killed){
		// Only a kill while the game is in DefendState grants the unlock; any other death cancels
		// it.
		if (killed && Singleton<GameManager>.Instance.gameState is DefendState)
		{
			(Singleton<GameManager>.Instance.gameState as DefendState).AdvanceToUnlock();
			Avatar avatar = Singleton<UnlockManager>.Instance.ConsumeNextUnlock();
			CloudSlot[] cloudSlots = Singleton<GameManager>.Instance.unlockReferences.unlockSlots.GetComponentsInChildren<CloudSlot>();
			Singleton<AvatarCloudFactory>.Instance.Setup(cloudSlots, Singleton<GameManager>.Instance.unlockReferences.unlockCloudParent);
			UnlockAvatarCloud cloud = Singleton<AvatarCloudFactory>.Instance.CreateUnlockAvatarCloud(avatar, this.transform.position,Singleton<GameManager>.Instance.unlockReferences.unlockCloudStage1Transform.GetComponent<CloudSlot>());
			// The new cloud gets the same gem sprite this object was showing.
			cloud.gemSprite.sprite = gemSprite.sprite;
		}
		else{
			Singleton<UnlockManager>.Instance.CancelUnlock();
		}
	}
}
