/*
 * Gathers the BaseMove components on its own object, turns them off when pooled, and on Activate
 * hands them to the Mover found in its parents.
 */
using UnityEngine;

public class MoveObjective : MonoBehaviour, IPoolable {
    public float blendTime;

    protected Mover mover;
    protected BaseMove[] moves;
    

    protected virtual void Awake() {
    }

    /// <summary>
    /// A negative blendOverride, the default, falls back to blendTime; Activate(0) passes zero.
    /// </summary>
    public virtual void Activate(float blendOverride = -1) {
		mover.SetMoves(moves, blendOverride < 0 ? blendTime : blendOverride);
	}

    public void PoolAwake(bool firstTime) {
        mover = GetComponentInParent<Mover>();
        
        if (!mover) {
            Destroy(gameObject);
        }

        moves = GetComponents<BaseMove>();

        foreach (BaseMove m in moves) {
            m.enabled = false;
        }
    }
    public void PoolStart(bool firstTime) { }
    public void PoolOnDestroy() { }
}
