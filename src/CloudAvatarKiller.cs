/*
 * Drifts this cloud each frame by a curve-scaled speed, carries any avatar given to KillAvatar as
 * a child, and hands both to Pool.Destroy once it tests invisible.
 */
using UnityEngine;

public class CloudAvatarKiller : MonoBehaviour 
{

	private Avatar avatar;
	private Visibility visibility;
	
	[SerializeField]
	private Vector3 speed = new Vector3(0f,1f,0f);
	[SerializeField]
	private AnimationCurve[] oscillations = new AnimationCurve[3];
		
	private void Start()
	{
		visibility = GetComponent<Visibility>();
	}

	private void Update()
	{
		Vector3 calculatedSpeed = speed * Time.deltaTime;
			
		for(int i = 0; i<3; i++)
		{
			float time = Time.time;
			// Each axis uses its own curve sampled at game time, so all three curves must be set.
			calculatedSpeed[i] *= oscillations[i].Evaluate(time);
		}

		transform.position += calculatedSpeed;
		
		if (!visibility.TestVisibility())
		{	
			if (avatar != null) Pool.Destroy(avatar.gameObject);
			avatar = null;
			Pool.Destroy(gameObject);
		}
	}
	
	public void KillAvatar(Avatar av)
	{		
		avatar = av;

		if (avatar!=null)
		{
			avatar.transform.SetParent(transform, false);
		}
	}

}
