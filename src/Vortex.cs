using UnityEngine;

/// <summary>
/// What a crow dies into: it moves at the velocity it is shot with and shows the crow's sprite at
/// its centre.
/// </summary>
public class Vortex : MonoBehaviour {
	[SerializeField]
	SpriteRenderer centerSprite;

	Vector3 velocity;

	public void Shoot(Vector3 velocity) {
		this.velocity = velocity;
	}

	public void SetCenterSprite(Sprite sprite) {
		centerSprite.sprite = sprite;
	}

	void Update() {
		transform.position += velocity * Time.deltaTime;
	}
}
