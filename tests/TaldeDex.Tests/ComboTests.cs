/*
 * Checks ComboController's chain through the OnComboHit and OnComboMiss events, recorded in hits
 * and misses. The constructor builds a controller with a 1 s reset time and enters DefendState
 * before each test. Sound calls are read back from AkSoundEngine's recorded RTPC values and posted
 * events.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComboTests : SceneTest
{
    readonly GameManager manager = GameCoreScene.Manager();
    readonly List<int> hits = new List<int>(), misses = new List<int>();
    readonly ComboController combo;

    public ComboTests()
    {
        var go = Make("combo");
        combo = Add<ComboController>(go, ("resetTime", 1f));
        go.SetActive(true);
        GameEventDispatcher.OnComboHit += hits.Add;
        GameEventDispatcher.OnComboMiss += misses.Add;
        manager.ChangeState<DefendState>();
    }

    [Fact]
    public void HitsChainUntilResetTimePassesAndOnlyInDefendState()
    {
        combo.Hit();
        // 0.9 s is inside the 1 s reset time, so the second hit extends the chain to 2 and sets
        // hit_chain to 2.
        RunFor(0.9f);
        combo.Hit();
        Assert.Equal(new[] { 1, 2 }, hits);
        Assert.Equal(("hit_chain", 2f), AkSoundEngine.RtpcValues[1]);
        Assert.Equal("sfx_misc_hit", AkSoundEngine.PostedEvents[1].eventName);

        // After 1.05 s the chain has expired, and the next hit starts again at 1.
        RunFor(1.05f);
        combo.Hit();
        Assert.Equal(1, hits[2]);

        // Outside DefendState the chain does not expire, so 2 s later the next hit still continues
        // to 2.
        manager.ChangeState<BuildState>();
        RunFor(2f);
        combo.Hit();
        Assert.Equal(2, hits[3]);
    }

    [Fact]
    public void ComboLossBulletDeathIsAMissUnlessIgnoredAndGameOverKeepsTheRatio()
    {
        var prefab = Make("bullet", typeof(Bullet));
        var go = Pool.Instantiate(prefab);

        combo.Hit();
        // The ignored bullet's destruction and a bullet with comboLoss off both end without a
        // miss.
        combo.IgnoreMiss(go);
        Pool.Destroy(go);
        Pool.Destroy(Pool.Instantiate(Add<Bullet>(Make("safe"), ("comboLoss", false)).gameObject));
        Assert.Empty(misses);

        // its death forgot the ignore, so the reused bullet counts again
        Pool.Instantiate(prefab).GetComponent<Bullet>().DestroyBullet(false);
        Assert.Equal(new[] { 0 }, misses);
        Assert.Equal("sfx_misc_miss", AkSoundEngine.PostedEvents[^1].eventName);

        // After the miss the chain restarts at 1 and grows to 2, and GameOver restarts it at 1
        // again.
        combo.Hit();
        combo.Hit();
        GameEventDispatcher.GameOver();
        combo.Hit();
        Assert.Equal(new[] { 1, 1, 2, 1 }, hits);
        // There were four hits and one miss in total, 4 / 5 = 0.8, so GameOver did not clear the
        // counts.
        Assert.Equal(0.8f, combo.GetHitRatio(), 3);
    }
}
