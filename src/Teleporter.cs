/*
 * Sends any object carrying an ITeleport that touches this portal, by trigger or by collision, to
 * the out portal.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour 
{
	[SerializeField] Transform outPortalTransform;

	void OnTriggerEnter(Collider other)
	{
		TryTeleportObject(other.gameObject);
	}

	void OnCollisionEnter(Collision collision)
	{				
		TryTeleportObject(collision.gameObject);
	}

	void TryTeleportObject(GameObject sourceObj)
	{	
		var teleport = sourceObj.GetComponent<ITeleport>();

		if(teleport != null)
		{
			// Keeps the offset from this portal: entering 1 unit to its right lands 1 unit right
			// of the out portal.
			var relativePosition = sourceObj.transform.position - transform.position;
			teleport.TeleportToPosition(outPortalTransform.position + relativePosition);
		}			
	}
}
