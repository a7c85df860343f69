/*
 * Checks ConditionOfDefeat, which raises OnGameOver (counted in gameOvers) with a timeToGameOver
 * of 1 s. Defeat subscribes the counter and activates the condition, so each test builds its
 * avatar slots and manager first.
 */
using UnityEngine;
using Xunit;

public class DefeatTests : SceneTest
{
    int gameOvers;

    ConditionOfDefeat Defeat()
    {
        GameEventDispatcher.OnGameOver += () => gameOvers++;
        var go = Make("defeat");
        var defeat = Add<ConditionOfDefeat>(go, ("timeToGameOver", 1f));
        go.SetActive(true);
        return defeat;
    }

    [Fact]
    public void NothingBeforeTheFirstAvatarThenNoAvatarEndsAtOnce()
    {
        var slot = GameCoreScene.Slot(false);
        GameCoreScene.Manager(slot);
        var defeat = Defeat();
        // With no avatar ever assigned, 2 s pass without a game over.
        RunFor(2f);
        Assert.Equal(0, gameOvers);

        slot.Avatar = GameCoreScene.Slot(true).Avatar;
        Step();
        // Losing the avatar once one existed ends the game within two steps, without the 1 s wait.
        Object.Destroy(slot.Avatar.gameObject);
        Step(2);
        Assert.Equal(1, gameOvers);
        Assert.True(defeat.IsGameOver());
    }

    [Fact]
    public void CapturedAvatarsAndNoBulletEndTheGameAfterTheWait()
    {
        var slot = GameCoreScene.Slot(true);
        GameCoreScene.Manager(slot);
        var defeat = Defeat();
        var bullet = Make("bullet", typeof(Bullet));
        Step();

        slot.Avatar.AvDefend.Captured = true;
        RunFor(0.5f);
        Assert.True(defeat.InOvertime());
        bullet.SetActive(true); // a bullet in flight resets the wait
        Step();
        Assert.False(defeat.InOvertime());
        bullet.SetActive(false);
        // The wait restarted while the bullet flew, so 0.9 s is still short of the 1 s.
        RunFor(0.9f);
        Assert.Equal(0, gameOvers);
        Assert.True(defeat.InOvertime());

        // 0.2 s more makes 1.1 s, so the game ends once and overtime ends; the 2 s after that add
        // no second game over.
        RunFor(0.2f);
        Assert.Equal(1, gameOvers);
        Assert.False(defeat.InOvertime());
        RunFor(2f);
        Assert.Equal(1, gameOvers);
    }
}
