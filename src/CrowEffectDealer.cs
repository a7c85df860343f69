/*
 * Lets a frozen target take over the hit; otherwise kills its crow receiver, counting the kill and
 * spawning a vortex that shows the crow's sprite.
 */
using UnityEngine;
using TaldeDex;

public class CrowEffectDealer : EffectDealer {
	[SerializeField]
	GameObject vortexPrefab;

	protected override bool DealEffect(GameObject go) {
		bool res = false;
		IFreezeReceiver freeze = go.GetComponent<IFreezeReceiver>();
		// A frozen target that accepts this dealer counts as hit.
		if (freeze != null && freeze.IsEnabled() && freeze.IsFreezed() && freeze.ReceiveOtherEffectDealer(this))
			return true;
		ICrowReceiver crow = go.GetComponent<ICrowReceiver>();
		if (crow != null) {
			Sprite sprite = null;
			// A failed Die still counts as a hit.
			if (crow.Die(true, out sprite)) {
				dealersController.effectChain.kills++;
				res = true;
				dealersController.MakeKillLabel(this.gameObject);
				// Instantiate vortex
				GameObject vortex = Pool.Instantiate(vortexPrefab, go.transform.position, Quaternion.identity);
				dealersController.LinkDealers(vortex);
				Vortex v = vortex.GetComponent<Vortex>();
				v.Shoot(Vector3.zero);
				v.SetCenterSprite(sprite);
			} else
				res = true;
		}
		return res;
	}
}
