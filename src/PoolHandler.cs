using System.Runtime.CompilerServices;
using TaldeDex;
using UnityEngine;

/// <summary>
/// <para>Main component for pooling. Contains functionality
/// to check destruction of objects and poolable objects</para>
/// <para>Do not use this class directly.</para>
/// </summary>
[DefaultExecutionOrder(-1000)]
public class PoolHandler : MonoBehaviour
{
    [HideInInspector]
    public int prefabInstanceId = 0;

    /// <summary>
    /// All the poolable objects under the Pooled object
    /// </summary>
    IPoolable[] poolables;
    /// <summary>
    /// Indicates whether or not awake has been called on the object
    /// </summary>
    bool[] poolablesAwakeCalled;
    bool[] poolablesStartCalled;
    int remainingAwakes;
    int remainingStarts;

    bool alive;

    bool firstTime = true;

    /// <summary>
    /// this function is used in place of awake in poolable objects due to a bug in the OnEnable function
    /// this function has to be called from OnEnable
    /// </summary>
    /// <param name="firstTime">If true, this is the first time that awake is called. False if called from enable</param>
    public void DoAwake(bool firstTime)
    {
        // Poolables are rediscovered on each awake, including inactive children, so components
        // added since the last cycle are picked up.
        poolables = GetComponentsInChildren<IPoolable>(true);
        poolablesAwakeCalled = new bool[poolables.Length];
        poolablesStartCalled = new bool[poolables.Length];
        remainingAwakes = poolables.Length;
        remainingStarts = poolables.Length;
        // Re-enabling drives Update, which retries children that were inactive when DoAwake ran.
        enabled = true;
        alive = true;
        CallRemainingAwakes();
    }

    void Update()
    {
        CallRemainingAwakes();
        CallRemainingStarts();
        
        // The handler disables itself only once every poolable has had both PoolAwake and
        // PoolStart, so a child that never becomes active keeps Update running.
        if (remainingAwakes == 0 && remainingStarts == 0)
            enabled = false;
    }

    void CallRemainingAwakes()
    {
        for (var i = 0; i < poolables.Length; i++)
        {
            // Each poolable gets each callback at most once per awake cycle; null and inactive
            // ones wait for a later frame.
            if (poolables[i] != null &&
                ((Behaviour)poolables[i]).gameObject.activeInHierarchy && !poolablesAwakeCalled[i])
            {
                poolables[i].PoolAwake(firstTime);
                poolablesAwakeCalled[i] = true;
                remainingAwakes--;
            }
        }
    }

    void CallRemainingStarts()
    {
        for (int i = 0; i < poolables.Length; i++)
        {
            if (poolables[i] != null && ((Behaviour)poolables[i]).gameObject.activeInHierarchy && !poolablesStartCalled[i])
            {
                poolables[i].PoolStart(firstTime);
                poolablesStartCalled[i] = true;
                remainingStarts--;
            }
        }
    }

    void OnDestroy()
    {
        // Set alive first so a destroy after a pooled release still runs PoolOnDestroy without the
        // already-destroyed warning.
        alive = true;
        DoDestroy();
    }

    public void DoDestroy()
    {
        if (!alive)
            Log.w("GameObject {0}:{1} is already destroyed", gameObject.name, gameObject.GetInstanceID());
        
        alive = false;
        // After the first destroy, later PoolAwake and PoolStart calls receive false.
        firstTime = false;

        poolables = GetComponentsInChildren<IPoolable>(true);
        foreach (var poolable in poolables)
        {
            poolable.PoolOnDestroy();
        }
    }

    public bool IsDestroyed()
    {
        return !alive;
    }
}
