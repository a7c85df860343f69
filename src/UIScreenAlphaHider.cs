/*
 * Fades a CanvasGroup's alpha in when its screen is shown and out when it is hidden, unless told
 * to snap to full opacity instead.
 */
using UnityEngine;

[RequireComponent (typeof(CanvasGroup))]
public class UIScreenAlphaHider : MonoBehaviour {

	[SerializeField]
	private float duration = 0.35f;

	private bool isVisible;
	private CanvasGroup cg;
	private bool fadeOut;

	private void Awake() {
		cg = GetComponent<CanvasGroup>();
	}

	public void OnShow(bool fromEnter) {
		isVisible = true;
		if(fromEnter) {
			cg.alpha = 1.0f;
		}
	}

	public void OnHide(bool toExit) {
		isVisible = false;
		// When hiding to exit, alpha is left at 1 and no fade runs, presumably for another
		// transition to handle.
		if(toExit) {
			fadeOut = false;
			cg.alpha = 1.0f;
		}else {
			fadeOut = true;
		}
	}


	private void Update () {
		if( isVisible && cg.alpha < 1.0f) {
			// Alpha moves by deltaTime/duration per frame, so a full fade from 0 to 1 takes about
			// duration seconds, 0.35 by default.
			cg.alpha += Time.unscaledDeltaTime/duration;
		}
		if(fadeOut  && !isVisible && cg.alpha > 0.0f) {
			cg.alpha -= Time.unscaledDeltaTime/duration;
		}
	
	}
}
