/*
 * On mobile platforms, clears the highlighted sprite of every Selectable below this object,
 * inactive ones included, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableHoverInMobile : MonoBehaviour {
	private void Start() {
		if (Application.isMobilePlatform) {
			foreach(Selectable selectable in GetComponentsInChildren<Selectable>(true)) {
				SpriteState ss = selectable.spriteState;
				ss.highlightedSprite = null;
				selectable.spriteState = ss;
			}
		}
	}
}
