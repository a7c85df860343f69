/*
 * Checks the seeded generator. A sequence is fixed by its version and level, a seed code copies
 * one generator's state into another, a forced seed gives the same sequence whatever the version
 * and level, and ranges keep their bounds. Sequences are compared through eight draws each.
 */
using System.Linq;
using TaldeDex;
using Xunit;

public class RandomGeneratorTests : SceneTest
{
    /// <summary>
    /// Eight integer draws in [0, 1000) serve as the fingerprint of a sequence.
    /// </summary>
    static int[] Draw(RandomGenerator r) { return Enumerable.Range(0, 8).Select(_ => r.Range(0, 1000)).ToArray(); }

    [Fact]
    public void VersionAndLevelFixTheSequence()
    {
        Assert.Equal(Draw(new RandomGenerator(1, 5)), Draw(new RandomGenerator(1, 5)));
        Assert.NotEqual(Draw(new RandomGenerator(1, 5)), Draw(new RandomGenerator(1, 6)));
        Assert.NotEqual(Draw(new RandomGenerator(1, 5)), Draw(new RandomGenerator(2, 5)));
    }

    [Fact]
    public void SeedCodeRepeatsAnotherGeneratorsSequence()
    {
        var original = new RandomGenerator(3, 7);
        original.ForceSeed(-123456);
        var copy = new RandomGenerator(0, 0);
        // SetSeedCode returns true and also takes the version and level from the code, not only
        // the seed.
        Assert.True(copy.SetSeedCode(original.GetSeedCode()));
        Assert.Equal(3, copy.SeedVersion);
        Assert.Equal(7, copy.SeedLevel);
        Assert.Equal(Draw(original), Draw(copy));

        // A bad code is refused and the running sequence goes on.
        var twin = new RandomGenerator(3, 7);
        var other = new RandomGenerator(3, 7);
        Draw(twin); Draw(other);
        // Refused cases: empty, too few or too many parts, a non-numeric part, an empty last part,
        // and null.
        foreach (var bad in new[] { "", "1-2", "1-2-3-4", "x-2-3", "1-2-", null })
            Assert.False(other.SetSeedCode(bad));
        Assert.Equal(3, other.SeedVersion);
        Assert.Equal(Draw(twin), Draw(other));

        // A forced seed starts its own sequence, the same for any version and level.
        var forcedA = new RandomGenerator(1, 1);
        var forcedB = new RandomGenerator(9, 9);
        forcedA.ForceSeed(42); forcedB.ForceSeed(42);
        Assert.Equal(Draw(forcedA), Draw(forcedB));
    }

    [Fact]
    public void RangesStayInRange()
    {
        var r = new RandomGenerator(1, 1);
        for (int i = 0; i < 2000; i++)
        {
            Assert.InRange(r.Range(-2.5f, 4f), -2.5f, 4f);
            // The integer Range excludes its maximum, so 3 to 9 yields 3 to 8, while the float
            // Range stays between both ends.
            Assert.InRange(r.Range(3, 9), 3, 8);
        }
    }
}
