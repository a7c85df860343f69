using UnityEngine;

/// <summary>
/// Moves its object by the sum of the displacements of its active moves. A new set of moves blends
/// in while the set it replaces keeps contributing, weighted by blending, which runs from 1 to 0.
/// </summary>
public class Mover : MonoBehaviour, IPoolable
{
    /// <summary>
    /// Activated on the first frame unless something (a strategy) already set moves.
    /// </summary>
    [SerializeField]
    MoveObjective startObjective;

    [SerializeField]
    float speed = 1;

    [SerializeField]
    float speedFactor = 1;

    BaseMove[] moves;
    BaseMove[] oldMoves;
    float blending;
    float blendTime;

    public Vector3 Direction { get; private set; }

    public float GetSpeedFactor()
    {
        return speedFactor;
    }

    public void SetMoves(BaseMove[] newMoves, float blendTime)
    {
        // A blend still running is cut short: its old moves stop now.
        EndMoves(oldMoves, newMoves);
        oldMoves = moves;
        moves = newMoves;
        this.blendTime = blendTime;
        blending = 1;

        foreach (BaseMove m in moves)
        {
            m.enabled = true;
            m.Speed = speed;
            m.OnActivated();
        }

        if (blendTime <= 0 || oldMoves == null)
        {
            EndBlend();
        }
    }

    public void ResetMoverToPosition(Vector3 pos)
    {
        transform.position = pos;
        EndBlend();

        if (moves != null)
        {
            foreach (BaseMove m in moves)
            {
                m.OnActivated();
            }
        }
    }

    void Update()
    {
        if (moves == null)
        {
            // Strategies activate their objective in Start, which has run for every component by
            // now.
            if (startObjective == null)
            {
                return;
            }
            startObjective.Activate(0);
        }

        float deltaTime = Time.deltaTime;
        Vector3 displacement = Vector3.zero;

        if (oldMoves != null)
        {
            blending = Mathf.Max(0, blending - deltaTime / blendTime);

            foreach (BaseMove m in oldMoves)
            {
                displacement += m.Move(deltaTime, blending) * blending;
            }
        }

        foreach (BaseMove m in moves)
        {
            displacement += m.Move(deltaTime, blending);
        }

        if (oldMoves != null && blending <= 0)
        {
            EndBlend();
        }

        transform.position += displacement;

        if (displacement != Vector3.zero)
        {
            Direction = displacement.normalized;
        }
    }

    public void PoolAwake(bool firstTime) { }
    public void PoolStart(bool firstTime) { }

    /// <summary>
    /// A reused enemy starts afresh: its start objective is activated again.
    /// </summary>
    public void PoolOnDestroy()
    {
        EndBlend();
        EndMoves(moves, null);
        moves = null;
    }

    void EndBlend()
    {
        EndMoves(oldMoves, moves);
        oldMoves = null;
        blending = 0;
    }

    /// <summary>
    /// Deactivates and disables the moves that are not among those kept.
    /// </summary>
    static void EndMoves(BaseMove[] ended, BaseMove[] kept)
    {
        if (ended == null)
        {
            return;
        }

        foreach (BaseMove m in ended)
        {
            if (kept == null || System.Array.IndexOf(kept, m) < 0)
            {
                m.OnDeactivated();
                m.enabled = false;
            }
        }
    }
}
