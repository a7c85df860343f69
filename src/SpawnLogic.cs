/*
 * Base component whose protected spawning flag subclasses set through the overridable SetSpawning.
 */
using UnityEngine;

public class SpawnLogic : MonoBehaviour
{
    protected bool spawning;

    public virtual void SetSpawning(bool spawning)
    {
        this.spawning = spawning;
    }


}
