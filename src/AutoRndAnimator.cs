/*
 * Starts an Animator on a random variation by writing a random float and firing a trigger, once
 * when first spawned and again each time the object is reused from a pool.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class AutoRndAnimator : MonoBehaviour, IPoolable {

	/// <summary>
	/// Hashes are computed once per type and shared, avoiding a string lookup on every call.
	/// </summary>
	private static int randomRangeHash = Animator.StringToHash("RandomRange");
	private static int randomTriggerHash = Animator.StringToHash("RandomTrigger");

	private Animator animator;

	private void Awake () {
		animator = GetComponent<Animator>();
	}

	private void Start() {
		SetRandomAnimation();
	}

	#region IPoolable implementation
	public void PoolStart (bool firstTime) {
		// On first use Start already sets a random value, so only reuses pick a new one here.
		if(!firstTime) {
			SetRandomAnimation();
		}
	}

	public void PoolAwake (bool firstTime) {

	}

	public void PoolOnDestroy () {

	}
	#endregion

	private void SetRandomAnimation() {
		animator.SetFloat(randomRangeHash, UnityEngine.Random.value);
		animator.SetTrigger(randomTriggerHash);
	}

}
