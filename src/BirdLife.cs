using UnityEngine;

/// <summary>
/// A bird's life: it takes damage and dies killed when its health runs out. A crow effect takes its
/// sprite as it dies.
/// </summary>
public class BirdLife : Life, ICrowReceiver {
	public float TotalHealth = 1f;

	protected float health;

	protected void Start() {
		health = TotalHealth;
	}

	public override void PoolAwake(bool firstTime) {
		base.PoolAwake(firstTime);
		health = TotalHealth;
	}

	protected virtual void Update() {
	}

	/// <summary>
	/// Answers whether the damage hit: a dead bird takes none.
	/// </summary>
	public virtual bool DealDamage(float damage) {
		if (IsDead())
			return false;
		health -= damage;
		if (health <= 0f)
			Die(true);
		return true;
	}

	public bool Die(bool killed, out Sprite sprite) {
		sprite = GetComponentInChildren<SpriteRenderer>().sprite;
		return Die(killed);
	}
}
