/*
 * Fatigue receiver whose enabled state is the MonoBehaviour's own enabled flag, toggled through
 * SetEnabled.
 */
using UnityEngine;
using TaldeDex;

public class FatigueEffectReceiver : MonoBehaviour, IEffectReceiver, IFatigueReceiver {

	public void Update() {

	}

    public void SetEnabled(bool enabled)
    {
        this.enabled = enabled;
    }

    public bool IsEnabled()
    {
        return this.enabled;
    }

	public void TakeFatigue(float amount) {
	}
}
