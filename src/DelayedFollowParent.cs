/*
 * Shifts this object opposite its parent's last local movement, so it trails the parent by delay
 * units while the parent moves.
 */
using UnityEngine;

public class DelayedFollowParent : MonoBehaviour, IPoolable {
	private const int ARRAY_LENGHT = 500;
	[SerializeField]
	private float delay;
	[SerializeField]
	private Transform parent;	
	private Vector3 previousPosition;

	void Awake(){
		if(parent == null){
			parent = transform.parent;
		}
	}

	void Start () {
		previousPosition = parent.localPosition;
	}

	public void PoolAwake(bool firstTime){
	}

	public void PoolStart(bool firstTime){
		previousPosition = parent.localPosition;
	}

	public void PoolOnDestroy(){
	}
	
	void Update () {
			// A parent that has not moved normalizes to zero, so the offset snaps back; for
			// example, delay 0.5 while moving right gives x -0.5.
			Vector3 fakePosition = (parent.localPosition - previousPosition).normalized*delay;
			previousPosition = parent.localPosition;
			transform.localPosition = - fakePosition;
	}
}
