/// <summary>
/// Extends MoveObjective with a target point. SetTargetPosition stores a callback and forwards the
/// target to every ITargetableMove on the object. While at least one of the base moves is enabled,
/// Update invokes that callback once every targetable move reports that it has reached the target.
/// </summary>
public class TargetedMoveObjective : MoveObjective 
{
    protected System.Action onTargetReachedCallback;
    protected ITargetableMove[] targetableMoves;
	
    public TargetedMoveObjective()
    {
    }

    void Awake ()
    {
        targetableMoves = GetComponents<ITargetableMove>();
        base.Awake();
    }

    public void SetTargetPosition(UnityEngine.Vector3 target, System.Action onTargetReachedCallback = null)
    {
        this.onTargetReachedCallback = onTargetReachedCallback;

        foreach(var targetableMove in targetableMoves)
            targetableMove.SetTargetPosition(target);
    }

    public virtual void Update()
    {
        var isAnyMoveActive = false;

        foreach(var move in moves)
        {
            if(move.enabled)
            {
                isAnyMoveActive = true;
                break;
            }
        }

        if(!isAnyMoveActive)
            return;

        var targetReached = true;

        foreach(var targetableMove in targetableMoves)
        {
            if(!targetableMove.TargetReached())
            {
                targetReached = false;
                break;
            }
        }

        // The callback fires on every frame that the target stays reached, not only once. With no
        // targetable moves, targetReached stays true.
        if(targetReached && onTargetReachedCallback != null)
            onTargetReachedCallback();
    }	
}
