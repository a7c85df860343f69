using System;
using UnityEngine;

/// <summary>
/// The life of an enemy: it dies once, telling its listeners, and its object goes back to the pool.
/// </summary>
public class Life : MonoBehaviour, IKillable, IDeathReceiver, IPoolable {

	public event Action<GameObject, bool> OnDeath;

	bool dead;

	public virtual void PoolAwake(bool firstTime) {
		// A reused object lives again.
		dead = false;
	}

	public void PoolStart(bool firstTime) {
	}

	public void PoolOnDestroy() {
	}

	public bool IsDead() {
		return dead;
	}

	public bool IsEnabled() {
		return enabled;
	}

	/// <summary>
	/// Dies once: OnDeath is raised and the object returns to the pool; later calls answer false.
	/// </summary>
	public bool Die(bool killed) {
		if (dead)
			return false;
		dead = true;
		if (OnDeath != null)
			OnDeath(gameObject, killed);
		Pool.Destroy(gameObject);
		return true;
	}

	void IKillable.Die(bool killed) {
		Die(killed);
	}

	public void RegisterToOnDeathEvent(Action<GameObject, bool> onDeath) {
		OnDeath += onDeath;
	}
}
