using UnityEngine;

/// <summary>
/// The class name differs from its file name; a MonoBehaviour needs matching names to be added in
/// the editor.
/// </summary>
public class TutorialAnimationReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public Transform cameraReference;
	
	public GameObject tutoAnimationPrefab;

	public ScreenCanvas tutorialScreen;
	
	public ColorOverride groundColorOverride;
}
