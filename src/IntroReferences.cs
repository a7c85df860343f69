/*
 * Holds a single inspector-assigned camera transform and has no behaviour.
 */
using UnityEngine;

public class IntroReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public Transform cameraReference;
}
