/*
 * Abstract base for moves: finds the parent Mover at Awake, holds a Speed that is never zero, and
 * leaves the per-call displacement from Move to subclasses.
 */
using UnityEngine;

public abstract class BaseMove : MonoBehaviour
{
    protected Mover mover;
    float _speed = float.Epsilon;

    public virtual void Awake()
    {
        mover = GetComponentInParent<Mover>();
    }

    public virtual void Update() { }

    public float Speed
    {
        get
        {
            return _speed;
        }

        set
        {
            // A zero value is stored as float.Epsilon, so Speed never reads back as exactly zero.
            if (value != 0)
            {
                _speed = value;
            }
            else
            {
                _speed = float.Epsilon;
            }
        }
    }

    public virtual void OnActivated()
    {
    }

    public virtual void OnDeactivated()
    {
    }

    public abstract Vector3 Move(float deltaTime, float blending);
}
