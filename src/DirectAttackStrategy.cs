/*
 * Sends this object along one randomly chosen animated path toward a random ready, targetable
 * avatar, or along a fly-away path when aborted. Start picks the target through GetRandomAvatar
 * only if none was set beforehand, and SetTargetAvatar destroys the object when the target is
 * null. Abort hands cleanup to PrepareForAbort.
 */
using UnityEngine;

public class DirectAttackStrategy : BaseStrategy {

	[SerializeField]
	private MoveObjective flyAwayObjective;
	
	[SerializeField]
	private TargetedMoveObjective[] animatedObjectives;

	private TargetedMoveObjective animatedObjective;
	
	private Avatar targetAvatar;

	[SerializeField]
	private float visualSpeed = 1;
	
	void Start() {
		// Abort raises this value by 1.2 to fly away faster.
		GetComponent<Animator>().SetFloat("VisualSpeed",visualSpeed);
		// A target given through SetTargetAvatar before Start is kept; only an unset target is
		// picked at random.
		if(targetAvatar == null) {
			targetAvatar = GetRandomAvatar();
			SetTargetAvatar(targetAvatar); //Maybe not necessary...
			// SetTargetAvatar has already called Destroy here, so Start returns before reading a
			// null avatar's position.
			if(targetAvatar == null) {
				return;
			}
		}
		if(animatedObjective == null) {
			// The random seeded through SetRandomSeed makes the clip choice repeatable; with 3
			// clips, Next(3) yields index 0, 1 or 2.
			animatedObjective = animatedObjectives[random.Next(animatedObjectives.Length)];
			SetMovementClip(animatedObjective, targetAvatar.transform.position);
		}
	}
	
	public override void Abort() {
		GetComponent<Animator>().SetFloat("VisualSpeed",visualSpeed*1.2f);
		flyAwayObjective.Activate(-1);
		foreach(AvatarCapturer capturer in GetComponentsInChildren<AvatarCapturer>()) {
			// Only capturers that already hold an avatar stay enabled during the fly-away.
			if(capturer.GetAvatar()==null) {
				capturer.enabled = false;
			}
		}
		base.PrepareForAbort();
	}
	
	/// <summary>
	/// Sets the attack movement to predefined animation clip. Good for boss attacks and special attacks.
	/// </summary>
	/// <param name="avatarPos">
	/// Target avatar position.
	/// </param>
	public void SetMovementClip(TargetedMoveObjective objective, Vector3 avatarPos) {
		animatedObjective = objective;
		AvatarCapturer capturer = GetComponentInChildren<AvatarCapturer>();
		if(capturer) {
			// The target is shifted by captureOffset; e.g. avatar at (0,2,0) with offset (0,1,0)
			// gives target (0,1,0).
			avatarPos -= capturer.captureOffset;
		}
		animatedObjective.SetTargetPosition(avatarPos);
		animatedObjective.Activate(-1);
	}
	
	public void SetTargetAvatar(Avatar av) {
		targetAvatar = av;
		if(targetAvatar == null) {
			Destroy(this.gameObject);
		}
	}
	
	private void OnDrawGizmosSelected() {
		if(targetAvatar != null) {
			Gizmos.color = Color.yellow;
			Gizmos.DrawLine(transform.position,targetAvatar.transform.position);
		}
	}
}
