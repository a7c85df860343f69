/*
 * Regenerates a bird enemy's health after a pause without damage and scales its idle clip and
 * collider radius to health. Start sets evenly spaced health thresholds, DealDamage restarts the
 * pause, and Update regenerates before resizing.
 */
using UnityEngine;
using TaldeDex;

public class BomberLife : BirdLife
{
	[SerializeField]
	private CapsuleCollider capsuleCollider;

	[System.Serializable]
	public class HealthSpriteRadio {
		public AnimationClip idleClip;
		public float radio;
		public float health = 1f;
	}

	[SerializeField]
	private HealthSpriteRadio[] sizes;

	private float regenTimer;

	[SerializeField][GameDesignParam("Enemies","")]
	private float healthRegen = 1f;

	[SerializeField]
	private bool normalizeDamage = true;

	private float timeToRegen = 1f;

	public override bool DealDamage (float damage)
	{
		regenTimer = 0f;

		// With normalizeDamage set, every hit removes exactly one point whatever its size.
		return base.DealDamage (normalizeDamage ? 1f : damage);
	}

	protected void Start(){
		base.Start ();

		for(int i = 0; i < sizes.Length; ++i){
			// Three entries with TotalHealth 30 get thresholds 30, 20 and 10, with the first entry
			// highest.
			sizes [i].health = (sizes.Length-i) * (TotalHealth / sizes.Length);
		}
	}

	protected override void Update ()
	{
		regenTimer += Time.deltaTime;

		if (regenTimer >= timeToRegen && health > 0f && health < TotalHealth) {
			health = Mathf.Clamp (health + healthRegen * Time.deltaTime, 0f, TotalHealth);
		}

		UpdateSize ();

		base.Update ();
	}

	private void UpdateSize(){
		if (health > 0f) {
			HealthSpriteRadio chosen = null;
			// Picks the lowest threshold not below health, starting from the first entry: with 30,
			// 20 and 10, health 15 chooses 20.
			foreach (HealthSpriteRadio size in sizes) {
				if (chosen == null) {
					chosen = size;
				} else if (health <= size.health) {
					if (size.health - health < chosen.health - health) {
						chosen = size;
					}
				}
			}

			if (chosen != null) {
				SetAnimationClip (chosen.idleClip);
				capsuleCollider.radius = chosen.radio;
			}
		}
	}

	private void SetAnimationClip(AnimationClip clip){
	}
}
