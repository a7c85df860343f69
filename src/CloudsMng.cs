/*
 * Wraps child clouds around a rectangle that follows a reference transform. Each late frame the
 * Area is recentred on AreaReference, and any child past an edge is shifted by the area's full
 * width or height to the opposite side.
 */
using UnityEngine;

public class CloudsMng : MonoBehaviour 
{
	public Transform AreaReference;
	public Area3D Area;

		Transform[] children;

	void Start()
	{
		children = GetComponentsInChildren<Transform> ();
	}

	void LateUpdate () 
	{
		Area.position = AreaReference.position;
		
		foreach(var child in children)
			CheckChildPosition (child);
	}

	void OnDrawGizmosSelected()
	{
		Area.position = AreaReference.position;
		Area.OnDrawGizmosSelected();
	}

	void CheckChildPosition(Transform child)
	{
		// GetComponentsInChildren also returns this object's own transform, so it is skipped here.
		if(child == transform)
			return;

		if(child.transform.position.x > Area.Right)
			child.transform.position -= new Vector3 (Area.size.x, 0f,0f);
		if(child.transform.position.x < Area.Left)
			child.transform.position += new Vector3 (Area.size.x, 0f,0f);
		if(child.transform.position.y > Area.Top)
			child.transform.position -= new Vector3 (0f, Area.size.y,0f);
		if(child.transform.position.y < Area.Bottom)
			child.transform.position += new Vector3 (0f, Area.size.y,0f);
	}
}
