/*
 * Checks the game state flow on a GameManager from GameCoreScene: the play button's move from
 * IntroState to DefendState, listeners that react to each state, and the effect of tower height on
 * random bird velocity. Time passes through Step and RunFor, and private fields are read through
 * EngineHost.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameStateTests : SceneTest
{
    [Fact]
    public void StartsInIntroAndThePlayButtonStartsTheDefenceWithSpawning()
    {
        var spawn = Add<SpawnLogic>(Make("spawn"));
        spawn.gameObject.SetActive(true);
        var manager = GameCoreScene.Manager();
        Assert.IsType<IntroState>(manager.gameState);
        Assert.False(manager.gameState.IsPlaying());

        var seen = new List<string>();
        // Each entry records which state the manager is in when the event fires.
        GameEventDispatcher.OnPreStateChanged += s => seen.Add("pre " + s.GetType().Name + " in " + manager.gameState.GetType().Name);
        GameEventDispatcher.OnStateChanged += (p, c) => seen.Add(p.GetType().Name + " -> " + c.GetType().Name + " in " + manager.gameState.GetType().Name);
        Add<PlayGameBtn>(Make("play")).OnClick();
        // OnPreStateChanged fires while the old state is still current, and OnStateChanged fires
        // after gameState holds the new one.
        Assert.Equal(new[] { "pre DefendState in IntroState", "IntroState -> DefendState in DefendState" }, seen);
        Assert.True(EngineHost.Get<bool>(spawn, "spawning"));

        // BuildState counts as playing but switches SpawnLogic's spawning off.
        manager.ChangeState<BuildState>();
        Assert.True(manager.gameState.IsPlaying());
        Assert.False(EngineHost.Get<bool>(spawn, "spawning"));
    }

    [Fact]
    public void ListenersFollowTheState()
    {
        // maxTime is static, so it is zeroed to keep a best time from another test out of the
        // texts checked here.
        typeof(TimerUI).GetField("maxTime", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0f);
        var manager = GameCoreScene.Manager();
        var cam = Make("camera", typeof(Camera));
        cam.SetActive(true);
        var bg = Make("background", typeof(Renderer));
        bg.transform.localScale = new Vector3(1f, 4f, 1f);
        // A lateralSpeed of 0 leaves only the vertical offset, which follows the camera height
        // over a background scaled 4 high.
        Add<AnimatedBackground>(bg, ("lateralSpeed", 0f));
        var screen = Make("settings", typeof(CanvasGroup), typeof(SettingsAndSocialScreen));
        var timerGo = Make("timer");
        var current = Add<Text>(timerGo);
        var timer = Add<TimerUI>(timerGo, ("currentTimeUI", current), ("maxTimeUI", Add<Text>(timerGo)));
        bg.SetActive(true); screen.SetActive(true); timerGo.SetActive(true);
        Step();
        var material = bg.GetComponent<Renderer>().material;
        var cg = screen.GetComponent<CanvasGroup>();

        manager.ChangeState<BuildState>();
        cam.transform.position = new Vector3(0f, 2f, 0f);
        RunFor(1f);
        // In BuildState the settings screen is hidden and blocks no clicks, and the timer shows
        // nothing.
        Assert.Equal(1f, material.mainTextureOffset.y, 4);
        Assert.Equal((0f, false), (cg.alpha, cg.blocksRaycasts));
        Assert.Equal("", current.text);

        manager.ChangeState<DefendState>();
        cam.transform.position = new Vector3(0f, 4f, 0f);
        RunFor(1f);
        Assert.Equal(1.5f, material.mainTextureOffset.y, 4);
        // In DefendState the timer counts, showing 1.00 after 1 s.
        Assert.Equal("1.00", current.text);

        manager.ChangeState<IntroState>();
        RunFor(1f);
        // IntroState shows the settings screen again, and the timer keeps its last value.
        Assert.Equal((1f, true), (cg.alpha, cg.blocksRaycasts));
        Assert.Equal("1.00", current.text);

        Object.Destroy(timerGo);
        Step();
        var again = Make("timer");
        var best = Add<Text>(again);
        Add<TimerUI>(again, ("currentTimeUI", Add<Text>(again)), ("maxTimeUI", best));
        again.SetActive(true);
        Step();
        // A new TimerUI shows 1.00 as the best time, so the static maxTime outlived the destroyed
        // timer.
        Assert.Equal("1.00", best.text);
    }

    [Fact]
    public void RndVelocityWandersTheSameForTheSameTowerHeight()
    {
        var manager = GameCoreScene.Manager();
        var heights = new List<int>();
        GameEventDispatcher.OnTowerHeightChanged += t => heights.Add(t.Height);
        // Setting the same height twice raises OnTowerHeightChanged once.
        manager.tower.Height = 7;
        manager.tower.Height = 7;
        Assert.Equal(new[] { 7 }, heights);

        Vector3[] Wander()
        {
            var go = Make("bird", typeof(Rigidbody), typeof(RndVelocityRigidbody));
            go.GetComponent<Rigidbody>().isKinematic = true;
            go.SetActive(true);
            var seen = new Vector3[3];
            // Takes three velocity samples 0.3 s apart, stepping 0.02 s at a time.
            for (int i = 0; i < 3; i++) { RunFor(0.3f, 0.02f); seen[i] = go.GetComponent<Rigidbody>().velocity; }
            return seen;
        }
        var first = Wander();
        // A second bird at the same height gives the same samples, though the velocity changes
        // between samples; height 8 gives different ones.
        Assert.Equal(first, Wander());
        Assert.NotEqual(first[0], first[1]);
        manager.tower.Height = 8;
        Assert.NotEqual(first, Wander());
    }
}
