/// <summary>
/// A component of a pooled object: PoolHandler calls these on each use and return of the object.
/// </summary>
public interface IPoolable
{
    void PoolAwake(bool firstTime);
    void PoolStart(bool firstTime);
    void PoolOnDestroy();
}
