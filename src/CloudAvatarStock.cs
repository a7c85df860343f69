/*
 * Flies this cloud, with the avatar from StockAvatar parented under it, from its current position
 * to a given end over totalTime seconds, lifted by yCurve times offSet.y, then hands it to
 * Pool.Destroy.
 */
using UnityEngine;

public class CloudAvatarStock : MonoBehaviour 
{

	private Vector3 origin, destination;
	private float totalTime = 0.6f, elapsed = 0f;
	
	[SerializeField]
	private Vector3 offSet;

	[SerializeField]
	private AnimationCurve yCurve;

	private Avatar avatar;
	
	private void Update()
	{
		elapsed += Time.deltaTime;
		float linearTime = (elapsed/totalTime);

		transform.position = Vector3.Lerp(origin, destination, linearTime) + new Vector3(0f, yCurve.Evaluate(linearTime)*offSet.y, 0f);

		if (elapsed > totalTime) 
		{
			// Reset so a reused object starts its flight from zero.
			elapsed = 0f;
			Pool.Destroy(gameObject);
		}
	}
	
	public void StockAvatar(Avatar av, Vector3 end)
	{
		origin = transform.position;
		destination = end;
		avatar = av;
		
		if (avatar != null)
		{
			avatar.transform.SetParent(transform, false);	
		}
	}
}
