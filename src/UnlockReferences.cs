using UnityEngine;

/// <summary>
/// Scene references for the unlock: the cloud slots, the parent of the clouds and the slot of the
/// first unlock stage.
/// </summary>
public class UnlockReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes

	public GameObject unlockSlots;
	public Transform unlockCloudParent;
	public Transform unlockCloudStage1Transform;
}
