/// <summary>
/// A component whose randomness can be seeded, so a strategy repeats (a null seed: not repeatable).
/// </summary>
public interface IRandomizer
{
    void SetSeed(int? seed);
}
