/*
 * An object is invincible if any Invincibility component on it reports so; the base check needs
 * the component enabled and flagged.
 */
using UnityEngine;

public class Invincibility : MonoBehaviour {

	public bool Invincible = false;
	
	public virtual bool IsInvincible(){
		return enabled && Invincible;
	}
	
	public static bool IsInvincible(GameObject obj){
		Invincibility[] invincibilities = obj.GetComponents<Invincibility>();
		foreach(Invincibility i in invincibilities){
			if(i.IsInvincible())
				return true;
		}
		return false;
	}
}
