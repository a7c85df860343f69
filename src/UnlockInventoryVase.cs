/*
 * Plays an end animation once a follower object comes within minDistance, then destroys the
 * follower.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class UnlockInventoryVase : MonoBehaviour {

	[SerializeField]
	private float minDistance;

	private Animator animator;
	[HideInInspector]
	public SmoothFollow smoothFollow;

	private static int endHash = Animator.StringToHash("End");

	private void Awake () {
		animator = GetComponent<Animator>();
	}

	private void Update () {
		// Clearing smoothFollow in Reached stops this check, so the trigger and destroy happen
		// only once per follower.
		if(smoothFollow != null && Vector3.Distance(smoothFollow.transform.position, transform.position) <= minDistance) {
			Reached();
		}
	}

	private void Reached() {
		animator.SetTrigger(endHash);
		Destroy(smoothFollow.gameObject);
		smoothFollow = null;
	}

	private void StartFollow() {
		// Makes the follower track this object's transform, which is what brings it into range.
		smoothFollow.SetTarget(transform);
	}
}
