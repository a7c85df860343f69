/*
 * Stores inspector-assigned references of four different types and runs no code of its own.
 */
using UnityEngine;

public class TutorialAnimationReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public Transform cameraReference;
	
	public GameObject tutoAnimationPrefab;

	public ScreenCanvas tutorialScreen;
	
	public ColorOverride groundColorOverride;
}
