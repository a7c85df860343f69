/*
 * Calls Die on every enabled death receiver of the target; kills are counted only when the kill
 * flag is set.
 */
using UnityEngine;
using TaldeDex;

public class DeathEffectDealer : EffectDealer {
	[SerializeField]
	bool kill;

	protected override bool DealEffect(GameObject go) {
		bool res = false;
		foreach (IDeathReceiver d in go.GetComponents<IDeathReceiver>()) {
			if (!d.IsEnabled())
				continue;
			if (d.Die(kill)) {
				if (kill) {
					dealersController.effectChain.kills++;
				}
				res = true;
			}
		}
		return res;
	}
}
