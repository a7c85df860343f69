/*
 * Counts delay down each frame, then hands its object to Pool.Destroy and removes this component;
 * pool teardown also removes it.
 */
using UnityEngine;

public class DelayedDeath : MonoBehaviour, IPoolable {
	[HideInInspector]
	public float delay;	

	public void PoolAwake(bool firstTime){
	}

	public void PoolStart(bool firstTime){
	}

	public void PoolOnDestroy(){
		Destroy(this);
	}

	void Update () {
		delay -= Time.deltaTime;	
		if(delay <= 0){
			Pool.Destroy(gameObject);
			Destroy(this);
		}
	}
}
