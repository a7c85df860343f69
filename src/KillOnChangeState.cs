/*
 * Kills the sibling IKillable, unless it is already dead, on every game state change; the
 * subscription lasts from Start until destruction.
 */
using UnityEngine;

public class KillOnChangeState : MonoBehaviour {
	public IKillable life;
	
	void Start(){
		GameEventDispatcher.OnStateChanged += OnChangeState;
	}
	
	private void OnChangeState(GameState prevState, GameState currState){
		// If unassigned, it is looked up at the first event.
		if(life == null){
			life = GetComponent<IKillable>();
		}
		if( life != null && life.IsDead() == false){
			life.Die(false);
		}
	}
	
	void OnDestroy(){
		GameEventDispatcher.OnStateChanged -= OnChangeState;
	}
}
