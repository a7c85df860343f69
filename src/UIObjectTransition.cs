/*
 * Drives an enter or exit UI animation as a timed sequence: a delay, then a normalized progress
 * from 0 to 1 handed to subclasses. It listens to a sibling controller's enter and exit events,
 * and on finishing an exit tells that controller through DoneExit. Subclasses supply the start
 * hooks and the per-frame visual update.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(UIObjectTransitionController))]
public abstract class UIObjectTransition : MonoBehaviour {

	[Serializable]
	public class UIObjectTransitionParams {
		public float delay;
		public float time = 1.0f;
		public AnimationCurve curve = new AnimationCurve( new Keyframe(0,0), new Keyframe(1,1));
	}

	public UIObjectTransitionParams enterParams;
	public UIObjectTransitionParams exitParams;
	private UIObjectTransitionController controller;

	/// <summary>
	/// Points at enterParams or exitParams, whichever transition is running, so Update reads one
	/// set of timings.
	/// </summary>
	protected UIObjectTransitionParams transitionParams;
	protected float t;
	protected bool entering;
	protected bool exiting;
	protected bool delaying;
	protected bool isVisible;

	protected abstract void OnEnter(Vector2 transitionDir);
	protected abstract void OnExit(Vector2 transitionDir);
	protected virtual void OnEnterDone() {}
	protected virtual void OnExitDone() {}

	protected abstract void TransitionUpdate(float t);

	protected virtual void Awake() {
		controller = GetComponent<UIObjectTransitionController>();
		controller.OnEnter += Enter;
		controller.OnExit += Exit;
	}

	protected virtual void OnDestroy() {
		controller.OnEnter -= Enter;
		controller.OnExit -= Exit;
	}


	private void Enter(Vector2 transitionDir) {
		// isVisible flips at the start of a transition, so a repeat Enter is ignored while
		// entering or already shown, but an Enter during an exit takes over at once.
		if(entering || isVisible) {
			return;
		}
		isVisible = true;

		entering = true;
		exiting = false;
		delaying = true;
		transitionParams = enterParams;
		t = 0.0f;
		OnEnter(transitionDir);
	}

	private void Exit(Vector2 transitionDir) {
		if(exiting || !isVisible) {
			return;
		}
		isVisible = false;

		exiting = true;
		entering = false;
		delaying = true;
		transitionParams = exitParams;
		t = 0.0f;
		OnExit(transitionDir);
	}

	private void Update() {
		// Unscaled time keeps transitions running when Time.timeScale is zero, such as on a paused
		// screen.
		t += Time.unscaledDeltaTime;
		if(delaying) {
			if(t >  transitionParams.delay) {
				// Resetting t here makes the transition time count from the end of the delay: with
				// delay 0.5 and time 1, progress starts after 0.5 s and completes a second later.
				t = 0.0f;
				delaying = false;	
			}
			return;
		}

		if(entering || exiting) {
			TransitionUpdate( Mathf.Clamp01(t/transitionParams.time) );
			if(t > transitionParams.time) {
				t = 0.0f;
				// Only exits report back to the controller; a finished enter just calls its hook.
				entering = false;
				if(exiting) {
					OnExitDone();
					controller.DoneExit();
					exiting = false;
				}else {
					OnEnterDone();
				}
			}
		}
	}

}
