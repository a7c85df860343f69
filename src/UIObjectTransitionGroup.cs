/*
 * Forwards enter and exit calls to a set of transition controllers: first the explicitly listed
 * targets, then every controller found on this object and its children. The child list is looked
 * up lazily and cached until the object goes back to its pool.
 */
using UnityEngine;

public class UIObjectTransitionGroup : MonoBehaviour , IPoolable {

	void IPoolable.PoolAwake(bool firstTime) {

	}

	void IPoolable.PoolStart(bool firstTime) {

	}

	void IPoolable.PoolOnDestroy() {
		// Clearing the cache makes the next Enter or Exit search the hierarchy again, picking up
		// any changed children after reuse.
		_childrens = null;
	}

	public bool callAllChildrens;

	private UIObjectTransitionController[] _childrens;
	/// <summary>
	/// GetComponentsInChildren also returns controllers on this object itself, and by default skips
	/// inactive ones, so the cache reflects what was active when it was first read.
	/// </summary>
	private UIObjectTransitionController[] childrens {
		get {
			if(_childrens == null) {
				UpdateChildrens();
			}
			return _childrens;
		}
	}

	public UIObjectTransitionController[] targets;

	public void UpdateChildrens() {
		_childrens = GetComponentsInChildren<UIObjectTransitionController>();
	}


	public void Enter () {
		// A controller listed in targets that is also a child receives the call twice.
		if(targets != null && targets.Length > 0) {
			for(int i = 0; i < targets.Length; i++) {
				if(!Utils.IsOrEqualsNull(targets[i])) 
					targets[i].Enter();
			}
		}

		if(childrens != null && childrens.Length > 0) {
			for(int i = 0; i < childrens.Length; i++) {
				if(!Utils.IsOrEqualsNull(childrens[i])) 
					childrens[i].Enter();
			}
		}
	}

	public void Exit () {
		if(targets != null && targets.Length > 0) {
			for(int i = 0; i < targets.Length; i++) {
				if(!Utils.IsOrEqualsNull(targets[i])) 
					targets[i].Exit();
			}
		}

		if(childrens != null && childrens.Length > 0) {
			for(int i = 0; i < childrens.Length; i++) {
				if(!Utils.IsOrEqualsNull(childrens[i])) 
					childrens[i].Exit();
			}
		}
	}

	
}
