/*
 * Exposes one inspector-assigned transform and contains no logic.
 */
using UnityEngine;

public class GalleryReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public Transform galleryReference;
}
