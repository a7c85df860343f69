using UnityEngine;
using TaldeDex;

/// <summary>
/// Class that spawns GameObjects associated to it.
/// </summary>
public class Spawner
{
    /// <summary>
    /// GameObject that represents the spawner
    /// </summary>
    GameObject spawner;
    /// <summary>
    /// Template of GameObject to spawn
    /// </summary>
    GameObject template;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="spawner">GameObject that represents the spawner</param>
    /// <param name="toSpawn">Template to spawn</param>
    public Spawner(GameObject spawner, GameObject toSpawn = null)
    {
        this.spawner = spawner;
        this.template = toSpawn;
    }

    /// <summary>
    /// Spawns the 'created' template
    /// </summary>
    public GameObject Spawn()
    {
         // A destroyed or missing spawner object counts as false and falls back to the origin with
         // no rotation.
         Vector3 pos = spawner ? spawner.transform.position : Vector3.zero;
         Vector3 rot = spawner ? spawner.transform.eulerAngles : Vector3.zero;

        return InternalSpawn(pos, rot, null);
    }

    /// <summary>
    /// Spawns the 'created' template
    /// </summary>
    /// <param name="position">overriden position to spawn</param>
    /// <returns>Instance of gameobject</returns>
    public GameObject Spawn(Vector3 position)
    {
        Vector3 rot = spawner ? spawner.transform.eulerAngles : Vector3.zero;
        return InternalSpawn(position, rot, null);
    }

    /// <summary>
    /// Spawns the 'created' template with a parent
    /// </summary>
    public GameObject Spawn(Transform parent)
    {
        Vector3 pos = spawner ? spawner.transform.position : Vector3.zero;
        Vector3 rot = spawner ? spawner.transform.eulerAngles : Vector3.zero;
        // A parent overrides the spawner's position and rotation.
        if (parent)
        {
            pos = parent.position;
            rot = parent.eulerAngles;
        }

        return InternalSpawn(pos, rot, parent);
    }

    /// <summary>
    /// Spawns a different template specified by 'toSpawn'
    /// </summary>
    /// <param name="toSpawn">Prefab to spawn</param>
    public GameObject Spawn(GameObject toSpawn, Transform parent)
    {
        // Replaces the stored template, so later calls without a template spawn this one too.
        this.template = toSpawn;
        Vector3 pos = spawner ? spawner.transform.position : Vector3.zero;
        Vector3 rot = spawner ? spawner.transform.eulerAngles : Vector3.zero;
        if (parent)
        {
            pos = parent.position;
            rot = parent.eulerAngles;
        }

        return InternalSpawn(pos, rot, parent);
    }

    /// <summary>
    /// Spawns a different template specified by 'toSpawn' in a different position
    /// </summary>
    /// <param name="toSpawn">Prefab to spawn</param>
    /// <param name="position">overriden position to spawn</param>
    public GameObject Spawn(GameObject toSpawn, Vector3 position)
    {
        Vector3 rot = spawner ? spawner.transform.eulerAngles : Vector3.zero;
        this.template = toSpawn;
        return InternalSpawn(position, rot, null);
    }

    /// <summary>
    /// Spawns a different template specified by 'toSpawn' with a parent in a different position
    /// </summary>
    public GameObject Spawn(GameObject toSpawn, Vector3 position, Transform parent)
    {

        this.template = toSpawn;
        Vector3 rot = spawner ? spawner.transform.eulerAngles : Vector3.zero;
        // The given position is kept; only rotation follows the parent.
        if (parent)
        {
            rot = parent.eulerAngles;
        }

        return InternalSpawn(position, rot, parent);
    }

    /// <summary>
    /// Returns the gameobject that represents this spawner
    /// </summary>
    public GameObject GetSpawnerGO()
    {
        return spawner;
    }

    GameObject InternalSpawn(Vector3 pos, Vector3 rot, Transform parent)
    {
        // Template must be set, either in the constructor or by a Spawn overload that takes one,
        // before the first spawn.
        GameObject go = Pool.Instantiate(template);
        // Parent is set before the world position and angles, so those are applied in world space
        // and not shifted by the parent.
        go.transform.SetParent(parent, false);
        go.transform.position = pos;
        go.transform.eulerAngles = rot;

        // Every ISpawneable on the root is told which spawner made it; child objects are not
        // searched.
        ISpawneable[] spawnables = go.GetComponents<ISpawneable>();
        foreach (ISpawneable spawneable in spawnables)
            spawneable.Spawn(this);

        return go;
    }
}
