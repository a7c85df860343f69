/*
 * Checks the life components: how damage wears health down, how each automatic killer ends an
 * object and whether that counts as a kill, and how pooling re-registers a waitable. Deaths
 * records the killed flag of every death, so a list such as {false} means one death that was not a
 * kill.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LifeTests : SceneTest
{
    /// <summary>
    /// Pass the spawned instance, not its prefab, because this subscribes on that object's own Life
    /// component.
    /// </summary>
    static List<bool> Deaths(GameObject go)
    {
        var deaths = new List<bool>();
        go.GetComponent<Life>().OnDeath += (o, killed) => deaths.Add(killed);
        return deaths;
    }

    [Fact]
    public void BirdLifeTakesDamageDownToItsDeathOnce()
    {
        var prefab = Make("bird");
        Add<BirdLife>(prefab, ("TotalHealth", 2f));
        var bird = Pool.Instantiate(prefab);
        var life = bird.GetComponent<BirdLife>();
        Step();
        var deaths = Deaths(bird);

        // DealDamage returns true while damage lands on a living bird. After the first point the
        // bird is still active.
        Assert.True(life.DealDamage(1f));
        Assert.True(bird.activeSelf);
        Assert.True(life.DealDamage(1f));
        // At zero health, further damage and a second Die both return false. The list shows a
        // single death, counted as a kill.
        Assert.False(life.DealDamage(1f));
        Assert.False(life.Die(true));

        Assert.Equal(new[] { true }, deaths);
        Assert.True(life.IsDead());
        Assert.False(bird.activeSelf);
    }

    [Fact]
    public void BomberCountsHitsAsOnePointRegeneratesAndPicksItsSizeByHealth()
    {
        var bomber = Make("bomber");
        var capsule = bomber.AddComponent<CapsuleCollider>();
        // Three sizes share 9 health. At full health the first radius, 3, applies.
        var sizes = new[] { new BomberLife.HealthSpriteRadio { radio = 3f }, new BomberLife.HealthSpriteRadio { radio = 2f }, new BomberLife.HealthSpriteRadio { radio = 1f } };
        var life = Add<BomberLife>(bomber, ("TotalHealth", 9f), ("capsuleCollider", capsule), ("sizes", sizes));
        bomber.SetActive(true);
        Step();
        Assert.Equal(3f, capsule.radius);

        // Each hit counts as one point whatever its amount, so three 5-point hits take 9 down to
        // 6.
        for (int i = 0; i < 3; i++) life.DealDamage(5f);
        RunFor(0.9f);
        // At 6 of 9 the second size, radius 2, applies. Health has not regenerated at all by 0.9
        // s.
        Assert.Equal(6f, EngineHost.Get<float>(life, "health"));
        Assert.Equal(2f, capsule.radius);

        RunFor(0.2f);
        // By 1.1 s health has climbed above 6, which already selects the first size again.
        Assert.True(EngineHost.Get<float>(life, "health") > 6f);
        Assert.Equal(3f, capsule.radius);
    }

    [Fact]
    public void TimeAutoKillKillsAfterItsLifetimeOrReturnsTheObject()
    {
        var prefab = Make("bird", typeof(Life));
        Add<TimeAutoKill>(prefab, ("lifetime", 0.5f));
        var bird = Pool.Instantiate(prefab);
        var deaths = Deaths(bird);
        // After 0.45 s of the 0.5 s lifetime the bird is alive. At 0.55 s it has died without a
        // kill, and the pooled object is inactive.
        RunFor(0.45f);
        Assert.True(bird.activeSelf);
        RunFor(0.1f);
        Assert.Equal(new[] { false }, deaths);
        Assert.False(bird.activeSelf);

        // Without a Life component, ForceKill still deactivates the pooled object.
        var plain = Make("smoke");
        Add<TimeAutoKill>(plain, ("lifetime", 5f));
        var smoke = Pool.Instantiate(plain);
        Step();
        smoke.GetComponent<TimeAutoKill>().ForceKill();
        Assert.False(smoke.activeSelf);
    }

    [Fact]
    public void KillOnChangeStateKillsALivingOwnerOnAnyChange()
    {
        var bird = Make("bird", typeof(Life), typeof(KillOnChangeState));
        bird.SetActive(true);
        Step();
        var deaths = Deaths(bird);

        // Two state changes produce one death, because the second finds the owner already dead.
        GameEventDispatcher.StateChanged(null, null);
        GameEventDispatcher.StateChanged(null, null);

        Assert.Equal(new[] { false }, deaths);
    }

    static void Raise(string gameEvent)
    {
        // Reads the static Action field behind the named event and invokes it directly. It needs
        // at least one subscriber, since invoking a null delegate throws.
        var handler = (System.Action)typeof(GameEventDispatcher).GetField(gameEvent, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        handler();
    }

    [Fact]
    public void ScreenAutoKillKillsOnceSeenAndThenOffScreenButNotWhilePaused()
    {
        var cam = new GameObject("camera").AddComponent<Camera>();
        cam.transform.position = new Vector3(0f, 0f, -10f);
        var prefab = Make("bird", typeof(Life), typeof(Visibility), typeof(ScreenAutoKill));
        prefab.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D(10, 10), new Rect(0, 0, 10, 10), new Vector2(0.5f, 0.5f));
        var bird = Pool.Instantiate(prefab, new Vector3(100f, 0f, 0f), Quaternion.identity);
        var deaths = Deaths(bird);

        // Spawned at x = 100, the bird is off camera from the start and is not killed for it. It
        // becomes eligible only once it has been seen at the origin.
        Step(3);
        bird.transform.position = Vector3.zero;
        Step();
        Raise("OnGamePaused");
        bird.transform.position = new Vector3(100f, 0f, 0f);
        // While the game is paused, leaving the screen does not kill it. The first frame after
        // unpausing does, as a death that is not a kill.
        Step(3);
        Assert.Empty(deaths);

        Raise("OnGameUnpaused");
        Step();
        Assert.Equal(new[] { false }, deaths);
    }

    [Fact]
    public void WaitableIsInTheManagerWhileItsObjectLives()
    {
        var manager = Make("manager", typeof(GameManager)).GetComponent<GameManager>();
        manager.gameObject.SetActive(true);
        var prefab = Make("bird", typeof(Life), typeof(Waitable));

        var bird = Pool.Instantiate(prefab);
        Step();
        var waitable = bird.GetComponent<Waitable>();
        // Spawning adds the waitable to the manager after a frame, and death removes it at once.
        Assert.Contains(waitable, manager.waitables);
        bird.GetComponent<Life>().Die(true);
        Assert.DoesNotContain(waitable, manager.waitables);

        // The pool hands back the same object and its waitable is added again. Destroying it
        // through the pool removes it.
        Assert.Same(bird, Pool.Instantiate(prefab));
        Step();
        Assert.Contains(waitable, manager.waitables);
        Pool.Destroy(bird);
        Assert.DoesNotContain(waitable, manager.waitables);
    }
}
