/*
 * Plays an animation clip on the parent Animator as a move, while the animation drives the motion
 * and Move returns no displacement of its own. On activation, the object's parent is nested under
 * a root object placed at the position given to SetTargetPosition, so that call should come first.
 * Once the clip's normalized time passes 1, the move counts as finished; with AutoKill set, the
 * parent's Life dies.
 */
using UnityEngine;

public class AnimatedMove : BaseMove, ITargetableMove
{
    [SerializeField]
    AnimationClip clip;

    Animator animator;
    GameObject root;
    Vector3 rootPos;

    public bool AutoKill = true;

    float animationSpeed = 1f;

    public override void OnActivated()
    {
        if (root == null)
        {
            root = new GameObject(name + "_animRoot");
        }
        root.transform.position = rootPos;
        // Passing true keeps the parent's current world position when it is nested under the root.
        transform.parent.SetParent(root.transform, true);
        animator.Play(clip.name);
        // Advancing the animator by 0.2 s right away evaluates the clip at once rather than
        // waiting for the next frame.
        animator.Update(.2f);
        animator.applyRootMotion = false;
        animator.SetFloat("Speed", animationSpeed);
    }

    public override void OnDeactivated()
    {
        animator.applyRootMotion = true;
        animator.SetFloat("Speed", 0);
    }

    void OnDestroy()
    {
        // The root outlives this object by 0.2 s.
        Destroy(root, .2f);
    }

    public override void Awake()
    {
        base.Awake();
        animator = GetComponentInParent<Animator>();
        // The speed factor is multiplied in on every Awake call, not assigned.
        animationSpeed *= mover.GetSpeedFactor();
    }

    public override Vector3 Move(float deltaTime, float blending)
    {
        if (AutoKill && animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
        {
            OnMoveEnded();
        }

        return Vector3.zero;
    }

    void OnMoveEnded()
    {
        transform.parent.GetComponent<Life>().Die(false);
    }

    public void SetTargetPosition(Vector3 position)
    {
        rootPos = position;
    }

    public bool TargetReached()
    {
        return animator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1;
    }
}
