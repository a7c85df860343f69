/*
 * Base for dealers: each registers with its sibling controller in Awake, and Hit runs the
 * subclass's DealEffect and posts the audio event once done.
 */
using UnityEngine;
using TaldeDex;

[RequireComponent(typeof(EffectDealersController))]
public abstract class EffectDealer : MonoBehaviour, IPoolable {

	[SerializeField]
	bool singleTarget = true;
	[SerializeField]
	string audioHitEvent = string.Empty;


	public EffectDealersController dealersController { get; protected set; }

	bool done;
	protected abstract bool DealEffect(GameObject go);

	protected virtual void Awake() {
		dealersController = GetComponent<EffectDealersController>();
		dealersController.Register(this);
	}

	void Update() {
	}

	#region IPoolable implementation

	/// <summary>
	/// Clearing done lets a reused pooled dealer hit again.
	/// </summary>
	public void PoolAwake(bool firstTime) {
		done = false;
	}

	public virtual void PoolStart(bool firstTime) {
	}

	public virtual void PoolOnDestroy() {
		OnReset();
	}

	#endregion

	public bool IsDone() {
		return done;
	}

	public bool Hit(GameObject go) {
		// A single-target dealer stops dealing after its first success; invincible targets leave
		// done unchanged.
		if (!singleTarget || !done) {
			if (!Invincibility.IsInvincible(go))
				done = DealEffect(go);
		}
		// Sound also plays on later hits while done stays true.
		if (done && !string.IsNullOrEmpty(audioHitEvent)) {
			AkSoundEngine.PostEvent(audioHitEvent, this.gameObject);
		}

		return done;
	}

	protected virtual void OnReset() {
	}

	public virtual void StopEffect(GameObject go) {
	}
}
