/*
 * Stores inspector-assigned transforms, prefabs and screen objects in public fields and runs no
 * code of its own.
 */
using UnityEngine;

public class ContinueReferences : MonoBehaviour {
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	public Transform fusionCameraReference;
	public float cameraZoom;
	
	public Transform genieReference;
	
	public GameObject background;
	/// <summary>
	/// Typed as Genie, so only an object carrying that component can be assigned.
	/// </summary>
	public Genie geniePrefab;
	public MainTitle title;
	public Transform titleReference;
	
	public ScreenCanvas mainScreen;
	
	public Transform storageVaseReference;
}
