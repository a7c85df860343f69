/*
 * Keeps this slot pinned to z = 0 and reports it free while no cloud is assigned.
 */
using UnityEngine;

public class CloudSlot : MonoBehaviour 
{
	
	
	[HideInInspector]
	public GameObject cloud;

	private void Update()
	{
		if (Mathf.Abs(transform.position.z)>Mathf.Epsilon)
		{
			Vector3 pos = transform.position;
			pos.z = 0f;
			transform.position = pos;
		}
	}

	public bool IsFree()
	{
		return (cloud == null);
	}
}
