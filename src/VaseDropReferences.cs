/*
 * Stores inspector references only, with no logic.
 */
using UnityEngine;

public class VaseDropReferences : MonoBehaviour {
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	public float cameraZoom;
	
	public Transform vaseDropReference;
	
	public GameObject background;
	/// <summary>
	/// Typed as Genie, so it accepts only objects carrying that component.
	/// </summary>
	public Genie droppedVasePrefab;
}
