/*
 * Holds inspector-assigned camera settings, anchors, prefabs and a gem count, and runs no code of
 * its own.
 */
using UnityEngine;

public class GenieReferences : MonoBehaviour {
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	public float cameraZoom;
	
	public Transform unlockCameraReference;
	public float unlockCameraZoom;
	
	public Transform genieReference;
	
	public Transform towerSections;
	
	public int giftGems;
	
	public GameObject background;
	public GameObject background2;
	public Genie geniePrefab;
	
	/// <summary>
	/// Renaming fronVaseSlot would lose its serialized value unless FormerlySerializedAs keeps the
	/// old name.
	/// </summary>
	public Transform fronVaseSlot;
	public GameObject storageVasePrefab;
	
	public Transform storageVaseReference;
}
