/*
 * Applies the configured fatigue amount to every enabled fatigue receiver on the target, returning
 * true if any received it.
 */
using UnityEngine;
using TaldeDex;

public class FatigueEffectDealer : EffectDealer {

	[GameDesignParam("Effect", "")]
	[SerializeField]
	float fatigueAmount;

	protected override bool DealEffect(GameObject go) {
		bool res = false;
		foreach (IFatigueReceiver fatigueReceiver in go.GetComponents<IFatigueReceiver>()) {
			if (!fatigueReceiver.IsEnabled())
				continue;
			fatigueReceiver.TakeFatigue(fatigueAmount);
			res = true;
		}
		return res;
	}
}
