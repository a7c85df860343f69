using UnityEngine;

/// <summary>
/// Collisions only forward to bulletHit, whose body is empty, so hits on this object have no effect.
/// </summary>
public class CoinRingBorder : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		bulletHit();		
	}

	void bulletHit (){

	}
}
