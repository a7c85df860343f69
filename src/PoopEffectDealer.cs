/*
 * Gives poopAmount, five by default, to every enabled poop receiver on the target; returns true if
 * any was enabled.
 */
using UnityEngine;
using TaldeDex;

public class PoopEffectDealer : EffectDealer {
	[GameDesignParam("Enemies", "")]
	[SerializeField]
	int poopAmount = 5;

	protected override bool DealEffect(GameObject go) {
		bool res = false;
		foreach (IPoopReceiver poopReceiver in go.GetComponents<IPoopReceiver>()) {
			if (!poopReceiver.IsEnabled())
				continue;
			poopReceiver.ReceivePoop(poopAmount);
			res = true;
		}
		return res;
	}
}
