/*
 * Public hooks for animation events: run one of the inspector-configured UnityEvents by index,
 * return this object or an ancestor to the Pool, or mirror the object horizontally.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationEvents : MonoBehaviour 
{
    [SerializeField] private UnityEvent[] customEvents;

    public void RunCustomEvent (int index)
    {
        customEvents[index].Invoke ();
    }

    public void DestroyGameObject ()
    {
        Pool.Destroy (this.gameObject);
    }

    public void DestroyParentGameObject (int steps)
    {
        Transform t = transform;

        // With steps 0 this object itself is destroyed, and with 1 its parent is.
        for (int i = 0; i < steps; i++) 
        {
            t = t.parent;    
        }

        Pool.Destroy (t.gameObject);
    }

    public void SetFlipDirection (int direction)
    {
        transform.localScale = new Vector3 (direction, 1, 1);
    }
}
