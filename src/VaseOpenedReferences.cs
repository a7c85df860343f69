/*
 * Stores inspector-assigned camera settings and a slot transform; fronVaseSlot must keep this
 * serialized name.
 */
using UnityEngine;

public class VaseOpenedReferences : MonoBehaviour {
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	public float cameraZoom;
	
	public Transform fronVaseSlot;
}
