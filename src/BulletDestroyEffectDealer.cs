/*
 * Sends a bullet-destroy request, quiet or not as configured, to every enabled receiver on the
 * target and reports whether any got it.
 */
using UnityEngine;
using TaldeDex;

public class BulletDestroyEffectDealer : EffectDealer {
	[SerializeField]
	bool quietDestroy;

	protected override bool DealEffect(GameObject go) {
		bool res = false;
		foreach (IBulletDestroyReceiver iBulletDestroyReceiver in go.GetComponents<IBulletDestroyReceiver>()) {
			if (!iBulletDestroyReceiver.IsEnabled())
				continue;
			iBulletDestroyReceiver.DestroyBullet(quietDestroy);
			res = true;
		}
		return res;
	}
}
