/// <summary>
/// A component of a spawned object, told which Spawner made it.
/// </summary>
public interface ISpawneable
{
    void Spawn(Spawner spawner);
}
