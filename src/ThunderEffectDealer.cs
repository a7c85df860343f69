/*
 * Passes a static effect lasting staticDuration to each enabled thunder receiver on the hit
 * object, and reports whether any took it.
 */
using UnityEngine;
using TaldeDex;

public class ThunderEffectDealer : EffectDealer {
	[GameDesignParam("Game", "")]
	[SerializeField]
	float staticDuration;

	protected override bool DealEffect(GameObject go) {
		bool res = false;
		// Each enabled receiver is stunned for staticDuration.
		foreach (IThunderReceiver receiver in go.GetComponents<IThunderReceiver>()) {
			if (!receiver.IsEnabled())
				continue;
			receiver.Static(staticDuration);
			res = true;
		}
		// False when no receiver is enabled or none exists, so the hit does not count.
		return res;
	}
}
