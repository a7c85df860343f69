/*
 * Stores inspector-assigned camera, genie, screen and slot references, with no logic.
 */
using UnityEngine;

public class GameOverReferences : MonoBehaviour {
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	public float cameraZoom;
	
	public Transform genieReference;
	
	public GameObject background;
	public Genie geniePrefab;
	
	/// <summary>
	/// Each screen is a separate ScreenCanvas field, so each one is assigned independently.
	/// </summary>
	public ScreenCanvas gameOverScreen;
	public ScreenCanvas rewardChangeScreen;
	
	public Transform rewardAppearSlot;
	public Transform oldRewardSlot;
	
	public Transform frontVaseSlot;
}
