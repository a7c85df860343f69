/*
 * Drives the effect dealers by trigger, collision or a direct Hit call, and checks what they do to
 * pooled targets. Target instantiates a prefab with a SphereCollider through Pool, so targets can
 * be deactivated on death and reused. Dealer builds an active dealer of type T from the given
 * fields. Kill counts are read from the effectChain of the dealer's EffectDealersController, and
 * sounds from AkSoundEngine's posted events.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectDealerTests : SceneTest
{
    static GameObject Target(string name, params System.Type[] components)
    {
        var prefab = Make(name, components);
        prefab.AddComponent<SphereCollider>();
        return Pool.Instantiate(prefab);
    }

    static T Dealer<T>(params (string, object)[] fields) where T : EffectDealer
    {
        var go = Make(typeof(T).Name);
        var dealer = Add<T>(go, fields);
        go.SetActive(true);
        return dealer;
    }

    [Fact]
    public void DeathDealerKillsWhatItTouchesCountsTheKillAndPostsItsSound()
    {
        var dealer = Dealer<DeathEffectDealer>(("kill", true), ("audioHitEvent", "Play_Hit"));
        var bird = Target("bird", typeof(BirdLife));
        bool? killed = null;
        // OnDeath's second argument carries the kill flag, captured to check that kill = true
        // reaches it.
        bird.GetComponent<Life>().OnDeath += (go, k) => killed = k;

        EngineHost.Trigger(dealer.gameObject, bird);

        Assert.True(killed);
        Assert.False(bird.activeSelf);
        // The kill is counted on the chain of this dealer's own controller.
        Assert.Equal(1, dealer.dealersController.effectChain.kills);
        Assert.Contains(AkSoundEngine.PostedEvents, e => e.eventName == "Play_Hit" && e.gameObject == dealer.gameObject);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SingleTargetStopsAfterItsFirstHitInvincibleIsUntouchedAndReuseClearsDone(bool singleTarget)
    {
        var prefab = Make("bullet");
        // The dealer sits on a pooled bullet prefab, so the reused instance can be checked later.
        Add<DeathEffectDealer>(prefab, ("singleTarget", singleTarget));
        var bullet = Pool.Instantiate(prefab);
        var shield = Target("shielded", typeof(BirdLife));
        // The invincible target is collided with first, so it must not use up the single hit.
        shield.AddComponent<Invincibility>().Invincible = true;
        var first = Target("first", typeof(BirdLife));
        var second = Target("second", typeof(BirdLife));

        EngineHost.Collide(bullet, shield);
        EngineHost.Collide(bullet, first);
        EngineHost.Collide(bullet, second);

        Assert.True(shield.activeSelf);
        Assert.False(first.activeSelf);
        Assert.Equal(singleTarget, second.activeSelf);
        // kill is left unset here, so the targets die but the chain counts no kill.
        Assert.Equal(0, bullet.GetComponent<EffectDealersController>().effectChain.kills);

        Pool.Destroy(bullet);
        // Pool hands back the same object, and it kills again, so its single-target state was
        // cleared on reuse.
        Assert.Same(bullet, Pool.Instantiate(prefab));
        var third = Target("third", typeof(BirdLife));
        EngineHost.Collide(bullet, third);
        Assert.False(third.activeSelf);
    }

    [Fact]
    public void ReceiverDealersReachEnabledReceiversOnly()
    {
        var avatar = Target("avatar", typeof(AvDefend));
        var defend = avatar.GetComponent<AvDefend>();
        var stunned = Target("stunned", typeof(AvDefend));

        // A poop hit stops the avatar from attacking for about 1 s.
        Assert.True(Dealer<PoopEffectDealer>(("poopAmount", 1)).Hit(avatar));
        Assert.False(defend.ReadyToAttack());
        RunFor(1.05f);
        Assert.True(defend.ReadyToAttack());
        // A thunder hit with staticDuration 0.5 blocks attacking for about half a second.
        Assert.True(Dealer<ThunderEffectDealer>(("staticDuration", 0.5f)).Hit(avatar));
        Assert.False(defend.ReadyToAttack());
        RunFor(0.55f);
        Assert.True(defend.ReadyToAttack());

        // With AvDefend disabled, the hit is refused: Hit returns false and readiness is
        // untouched.
        defend.enabled = false;
        Assert.False(Dealer<ThunderEffectDealer>(("staticDuration", 0.5f)).Hit(avatar));
        Assert.True(defend.ReadyToAttack());

        var tired = Target("tired", typeof(FatigueEffectReceiver));
        Assert.True(Dealer<FatigueEffectDealer>().Hit(tired));
        // A FatigueEffectReceiver switched off with SetEnabled(false) refuses the next dealer the
        // same way.
        tired.GetComponent<FatigueEffectReceiver>().SetEnabled(false);
        Assert.False(Dealer<FatigueEffectDealer>(("singleTarget", false)).Hit(tired));
    }

    [Fact]
    public void BulletDestroyDealerRemovesTheBulletAndRaisesItsDeath()
    {
        var bullet = Target("bullet", typeof(Bullet));
        GameObject dead = null;
        GameEventDispatcher.OnBulletDeath += go => dead = go;

        // Hit returns true, deactivates the bullet and raises OnBulletDeath with the same
        // GameObject.
        Assert.True(Dealer<BulletDestroyEffectDealer>().Hit(bullet));

        Assert.False(bullet.activeSelf);
        Assert.Same(bullet, dead);
    }

    [Fact]
    public void CrowDiesIntoAVortexLinkedToTheChainWithAKillLabel()
    {
        var label = Make("label");
        var text = new GameObject("text").AddComponent<Text>();
        text.transform.SetParent(label.transform);
        Add<UIText>(label, ("text", text));
        var vortexPrefab = Make("vortex", typeof(SpriteRenderer), typeof(SphereCollider));
        Add<Vortex>(vortexPrefab, ("centerSprite", vortexPrefab.GetComponent<SpriteRenderer>()));
        // The vortex prefab carries its own death dealer, which kills and is not limited to one
        // target.
        Add<DeathEffectDealer>(vortexPrefab, ("kill", true), ("singleTarget", false));
        var dealerGo = Make("crow dealer");
        var dealer = Add<CrowEffectDealer>(dealerGo, ("vortexPrefab", vortexPrefab));
        // The kill label prefab goes on the dealer object's EffectDealersController, which shows
        // the kill count in it.
        EngineHost.Set(dealerGo.GetComponent<EffectDealersController>(), "killLabelPrefab", label);
        dealerGo.SetActive(true);
        var crow = Target("crow", typeof(BirdLife), typeof(SpriteRenderer));
        // The position and sprite are set so the test can check that the vortex copies them.
        crow.transform.position = new Vector3(2f, 3f, 0f);
        var sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
        crow.GetComponent<SpriteRenderer>().sprite = sprite;

        EngineHost.Trigger(dealerGo, crow);

        Assert.False(crow.activeSelf);
        var vortex = Object.FindObjectOfType<Vortex>();
        Assert.Equal(new Vector3(2f, 3f, 0f), vortex.transform.position);
        Assert.Same(sprite, vortex.GetComponent<SpriteRenderer>().sprite);
        // The label shows 1, the crow's kill.
        Assert.Equal("1", Object.FindObjectOfType<UIText>().GetComponentInChildren<Text>().text);

        // A bird killed through the vortex counts on the crow dealer's chain, making 2.
        EngineHost.Trigger(vortex.gameObject, Target("bird", typeof(BirdLife)));
        Assert.Equal(2, dealer.dealersController.effectChain.kills);
    }
}
