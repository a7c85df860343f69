using UnityEngine;

/// <summary>
/// Spawns prefabs at random points of its area, which follows this transform.
/// </summary>
public class AreaSpawner : MonoBehaviour
{
    [SerializeField]
    private Area3D area;

    private Spawner spawner;

    void Awake()
    {
        spawner = new Spawner(gameObject);
    }

    /// <summary>
    /// The wave flag tells whether the level is in a wave zone; the point is picked the same way.
    /// </summary>
    public GameObject Spawn(GameObject prefab, bool wave)
    {
        area.position = transform.position;
        return spawner.Spawn(prefab, area.GetRndPoint());
    }
}
