using UnityEngine;

/// <summary>Follows its target smoothly: each frame it closes part of the distance left.</summary>
public class SmoothFollow : MonoBehaviour
{
	[SerializeField]
	private float smoothness = 5f;

	private Transform target;

	public void SetTarget(Transform target)
	{
		this.target = target;
	}

	private void Update()
	{
		if (target != null)
		{
			transform.position = Vector3.Lerp(transform.position, target.position, smoothness * Time.deltaTime);
		}
	}
}
