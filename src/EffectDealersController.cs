using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands whatever its object touches to the effect dealers on it and counts the kills of their
/// chain; the controllers it links share that chain, so their kills add to the same count.
/// </summary>
public class EffectDealersController : MonoBehaviour, IPoolable {

	public class EffectChain {
		public int kills;
	}

	[SerializeField]
	GameObject killLabelPrefab;

	public EffectChain effectChain { get; set; } = new EffectChain();

	List<EffectDealer> dealers = new List<EffectDealer>();

	public void PoolAwake(bool firstTime) {
		// A reused object starts a chain of its own.
		effectChain = new EffectChain();
	}

	public void PoolStart(bool firstTime) {
	}

	public void PoolOnDestroy() {
	}

	public void Register(EffectDealer dealer) {
		dealers.Add(dealer);
	}

	void OnTriggerEnter(Collider other) {
		Hit(other.gameObject);
	}

	void OnCollisionEnter(Collision collision) {
		Hit(collision.gameObject);
	}

	void Hit(GameObject go) {
		foreach (EffectDealer dealer in dealers)
			dealer.Hit(go);
	}

	/// <summary>
	/// Shows the chain's kill count on a label at go.
	/// </summary>
	public void MakeKillLabel(GameObject go) {
		GameObject label = Pool.Instantiate(killLabelPrefab, go.transform.position, Quaternion.identity);
		label.GetComponent<UIText>().SetText(effectChain.kills.ToString());
	}

	/// <summary>
	/// Gives the controllers under go this chain.
	/// </summary>
	public void LinkDealers(GameObject go) {
		foreach (EffectDealersController controller in go.GetComponentsInChildren<EffectDealersController>(true))
			controller.effectChain = effectChain;
	}
}
