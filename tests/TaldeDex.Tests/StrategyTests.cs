/*
 * Exercises enemy attack strategies in the scene host. Av builds an avatar with a defend component
 * and collider, Slots installs avatars in the game manager's slots, and Attacker assembles an
 * enemy prefab from MoverTests helpers with a fly-away move, a targeted velocity move, two
 * capturers and a DirectAttackStrategy wired to both objectives. The tests check which avatars a
 * strategy may pick and that seeded picks repeat, that an attack reaches an avatar and an abort
 * carries the captured one off, and that an animated move kills its life once its clip has played.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MoverTests;

public class StrategyTests : SceneTest
{
    static Avatar Av(float x, bool captured = false, bool targetable = true)
    {
        var go = Make("avatar", typeof(AvDefend), typeof(BoxCollider));
        go.transform.position = new Vector3(x, 0, 0);
        var avatar = Add<Avatar>(go, ("targetable", targetable));
        go.SetActive(true);
        avatar.AvDefend.Captured = captured;
        return avatar;
    }

    static void Slots(params Avatar[] avatars)
    {
        // An existing manager is reused, so a later Slots call replaces the slots of the same
        // manager rather than creating another.
        var manager = GameManager.Instance ?? new GameObject("game").AddComponent<GameManager>();
        manager.avatarSlots = avatars.Select(a => Add<AvatarSlot>(new GameObject("slot"), ("avatar", a))).ToArray();
    }

    // Its Mover would start the fly-away objective; the strategy's attack takes its place.
    static GameObject Attacker()
    {
        var prefab = Enemy(1, With<FlyAwayMove>(), With<VelocityOverDistanceMove>(typeof(TargetedMoveObjective)), new[] { typeof(AvatarCapturer) }, new[] { typeof(AvatarCapturer) });
        prefab.AddComponent<Animator>();
        // A velocity curve held at 2 gives the targeted move a constant speed.
        Set<VelocityOverDistanceMove>(prefab, ("velocity", new AnimationCurve(new Keyframe(0, 2))));
        // Every capturer, inactive ones included, holds its capture point one unit below the
        // enemy.
        foreach (var c in prefab.GetComponentsInChildren<AvatarCapturer>(true)) c.captureOffset = Vector3.down;
        Add<DirectAttackStrategy>(prefab, ("flyAwayObjective", prefab.GetComponentInChildren<MoveObjective>(true)),
            ("animatedObjectives", new[] { prefab.GetComponentInChildren<TargetedMoveObjective>(true) }));
        return prefab;
    }

    [Fact]
    public void RandomAvatarsAreReadyAndTargetableAndRepeatWithASeed()
    {
        Avatar a = Av(0), b = Av(0), captured = Av(0, captured: true), hidden = Av(0, targetable: false);
        // The null slot, the captured avatar and the untargetable one are skipped, so only a and b
        // can come back, a ordered first in the check.
        Slots(null, a, captured, hidden, b);
        var prefab = Attacker();
        var strategies = new[] { Spawn(prefab), Spawn(prefab) }.Select(e => e.GetComponent<DirectAttackStrategy>()).ToArray();
        Step();

        // Seeding both strategies with 7 makes their twenty picks identical.
        foreach (var s in strategies) s.SetRandomSeed(7);
        var picks = Enumerable.Range(0, 20).Select(i => strategies[0].GetRandomAvatar()).ToArray();
        Assert.Equal(new[] { a, b }, picks.Distinct().OrderBy(p => p == b));
        Assert.Equal(picks, Enumerable.Range(0, 20).Select(i => strategies[1].GetRandomAvatar()));
        // The seed reaches FlyAwayMove: both fly off with the same random depth velocity.
        foreach (var s in strategies) s.Abort();
        // After Abort both enemies fly for one second; their z must then be nonzero and equal.
        RunFor(1);
        Assert.NotEqual(0, strategies[0].transform.position.z);
        Assert.Equal(strategies[0].transform.position.z, strategies[1].transform.position.z);

        // With no ready, targetable avatar left in the slots, GetRandomAvatar returns null.
        Slots(null, captured, hidden);
        Assert.Null(strategies[0].GetRandomAvatar());
    }

    [Fact]
    public void DirectAttackHeadsForAnAvatarAndAbortFliesAwayWithWhatItCaught()
    {
        var avatar = Av(3);
        Slots(avatar);
        // The enemy spawns at (0, 3) and the avatar stands at (3, 0), so after 3 seconds the enemy
        // itself is near (3, 1).
        var enemy = Spawn(Attacker(), 0, 3);
        RunFor(3);
        // Its capture point, one unit below it, lands on the avatar.
        Near(3, 1, enemy, 0.1f);

        var capturers = enemy.GetComponentsInChildren<AvatarCapturer>();
        // The trigger between the first capturer and the avatar captures it; after Abort the enemy
        // climbs above y 1.3 in one second with the avatar held one unit below, the second
        // capturer disabled, and Visibility plus an enabled, already shown ScreenAutoKill present.
        EngineHost.Trigger(capturers[0].gameObject, avatar.gameObject);
        enemy.GetComponent<DirectAttackStrategy>().Abort();
        RunFor(1);
        Assert.True(enemy.transform.position.y > 1.3f);
        Assert.Equal(enemy.transform.position + Vector3.down, avatar.transform.position);
        Assert.True(avatar.AvDefend.Captured && capturers[0].enabled && !capturers[1].enabled);
        Assert.NotNull(enemy.GetComponent<Visibility>());
        Assert.True(enemy.GetComponent<ScreenAutoKill>().enabled && enemy.GetComponent<ScreenAutoKill>().wasShown);

        // With every slot removed a freshly spawned attacker is gone after one step; Unity's
        // overloaded == treats a destroyed object as null.
        Slots();
        var lone = Spawn(Attacker());
        Step();
        Assert.True(lone == null);
    }

    [Fact]
    public void AnimatedMoveKillsItsLifeOnceItsClipHasPlayed()
    {
        var prefab = Enemy(1, With<AnimatedMove>(typeof(TargetedMoveObjective)));
        prefab.AddComponent<Animator>();
        prefab.AddComponent<BirdLife>();
        Set<AnimatedMove>(prefab, ("clip", new AnimationClip { name = "dive" }));
        var enemy = Spawn(prefab);
        var deaths = 0;
        enemy.GetComponent<Life>().OnDeath += (go, killed) => deaths++;
        var objective = enemy.GetComponentInChildren<TargetedMoveObjective>();
        // Activating the objective moves the enemy's parent straight to the target; the single
        // death comes after 0.7 s and by 0.9 s, bracketing the end of the dive clip.
        objective.SetTargetPosition(new Vector3(1, 2, 0));
        objective.Activate();

        Assert.Equal(new Vector3(1, 2, 0), enemy.transform.parent.position);
        RunFor(0.7f);
        Assert.Equal(0, deaths);
        RunFor(0.2f);
        Assert.Equal(1, deaths);
    }
}
