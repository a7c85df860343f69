/*
 * When AnimationReady is called, passes its own GameObject to Pool.Destroy.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;
using UnityEngine;
public class BuildingNotification : MonoBehaviour {
	public void AnimationReady(){
		Pool.Destroy(gameObject);
	}
}
