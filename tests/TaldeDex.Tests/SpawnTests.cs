/*
 * Tests spawning over a defend phase and the level sequence that drives it. A GameManager with a
 * tower and a defend time, a LevelController of fixed levels, and a SpawnController with area
 * spawners are built in code. Entering DefendState resets the spawn intervals, whose frequencies
 * depend on the level completion ratio, difficulty, level index and wave zone. Marker records each
 * spawn with its spawner, time and position.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : SceneTest
{
    class Marker : MonoBehaviour, ISpawneable
    {
        /// <summary>
        /// The list is static and cleared by the test constructor.
        /// </summary>
        public static readonly List<(string kind, GameObject spawner, float time, Vector3 pos)> spawns = new List<(string, GameObject, float, Vector3)>();
        public string kind;
        /// <summary>
        /// Called by a spawner after placing the object, so the position recorded is the spawn
        /// point.
        /// </summary>
        public void Spawn(Spawner spawner) { spawns.Add((kind, spawner.GetSpawnerGO(), Time.time, transform.position)); }
    }

    public SpawnTests() { Marker.spawns.Clear(); }

    static GameManager Game(float defendTime, int difficulty)
    {
        var go = Make("game");
        // Tower and DefendReferences sit on the game object itself and are passed into the
        // GameManager's fields.
        var gm = Add<GameManager>(go, ("tower", Add<Tower>(go)), ("difficultyLevel", difficulty),
            ("defendReferences", Add<DefendReferences>(go, ("defendTime", defendTime))));
        go.SetActive(true);
        return gm;
    }

    static FixedLevel Fixed(int length, LevelArea[] areas = null, LevelItem[] points = null)
    {
        // Missing areas or points become empty arrays, never null.
        return Add<FixedLevel>(Make("fixed"), ("length", length),
            ("areas", areas ?? new LevelArea[0]), ("points", points ?? new LevelItem[0]));
    }

    static LevelController Levels(params FixedLevel[] levels)
    {
        var go = Make("levels");
        var lc = Add<LevelController>(go, ("levels", levels));
        go.SetActive(true);
        return lc;
    }

    static GameObject Prefab(string kind) { var p = Make(kind); Add<Marker>(p, ("kind", kind)); return p; }

    static void Interval(GameObject parent, string kind, params (string field, object value)[] fields)
    {
        // Each definition sits on an inactive child and is activated only after its fields are
        // set.
        var def = Add<SpawnIntervalDefinition>(EngineHost.CreateInactive(kind, parent.transform), ("prefab", Prefab(kind)));
        foreach (var (field, value) in fields) EngineHost.Set(def, field, value);
        def.gameObject.SetActive(true);
    }

    static SpawnController Controller(GameObject go, params Vector3[] spawnerPositions)
    {
        var spawners = spawnerPositions.Select(p =>
        {
            // A 2 by 2 by 2 area puts each spawn within the half-diagonal, √3, of its spawner's
            // centre.
            var s = Add<AreaSpawner>(Make("spawner"), ("area", new Area3D { size = new Vector3(2, 2, 2) }));
            s.transform.position = p;
            s.gameObject.SetActive(true);
            return s;
        }).ToArray();
        var sc = Add<SpawnController>(go, ("areaSpawners", spawners));
        go.SetActive(true);
        return sc;
    }

    [Fact]
    public void SpawnsByTheIntervalRulesOverTheDefendTime()
    {
        var gm = Game(3f, 2);
        Levels(Fixed(8), Fixed(8));
        gm.tower.Height = 2; // ratio 0.25 of level 1
        var go = Make("spawn");
        // difficulty 2 with increment 1 doubles the frequencies
        Interval(go, "A", ("begin", 0f), ("end", 1f), ("minFreq", 0.5f), ("maxFreq", 1f), ("spawnLimit", 3), ("spawnFreqIncrement", 1f));
        Interval(go, "B", ("begin", 0f), ("end", 0.5f), ("maxFreq", 0.5f), ("unlimited", true), ("maxLevel", 1f), ("spawnFreqIncrement", 1f));
        Interval(go, "C", ("begin", 0f), ("end", 1f), ("maxFreq", 0.5f), ("spawnLimit", 5), ("minLevel", 2f), ("spawnFreqIncrement", 1f));
        var sc = Controller(go, new Vector3(-10, 0, 0), new Vector3(10, 5, 0));

        gm.ChangeState<DefendState>();
        // 5 is A's limit of 3 plus B's 2 within the 3 s; C waits for its minLevel of 2.
        Assert.Equal(5, sc.EstimateSpawnCount());
        RunFor(3f, 0.25f);
        Assert.Equal(0, sc.EstimateSpawnCount());
        // A every 0.5 s up to its limit, B every 1 s; one a frame, so B's 1.0 trails A's
        Assert.Equal(new[] { "A", "A", "B", "A", "B" }, Marker.spawns.Select(s => s.kind));
        // With 0.25 s frames, every spawn time falls on a multiple of 0.25.
        Assert.Equal(new[] { 0.75f, 1.25f, 1.5f, 1.75f, 2.25f }, Marker.spawns.Select(s => s.time));
        for (int i = 0; i < 5; i++)
        {
            var s = Marker.spawns[i];
            // The two spawners take turns, starting with the one at x = -10.
            Assert.Equal(i % 2 == 0 ? -10f : 10f, s.spawner.transform.position.x);
            Assert.True(Vector3.Distance(s.pos, s.spawner.transform.position) <= Mathf.Sqrt(3f) + 1e-4f);
        }

        gm.ChangeState<DefendState>();
        Assert.Equal(2, sc.EstimateSpawnCount()); // A has reached its limit
        gm.tower.Height = 10; // level 2 at ratio 0.25: the intervals are reset
        gm.ChangeState<DefendState>();
        Assert.Equal(4, sc.EstimateSpawnCount()); // A 3 again, B past its maxLevel, C from its minLevel
    }

    [Fact]
    public void InAWaveOnlyItsIntervalsSpawnInWaveMode()
    {
        var gm = Game(2.9f, 1);
        // A red wave from height 2 spanning 4 in a level of 10, so a tower at height 4 stands
        // inside it.
        var lc = Levels(Fixed(10, new[] { new LevelArea(LevelItem.Type.WaveRed, 2, 4) }));
        gm.tower.Height = 4;
        Assert.Equal(LevelController.Zone.Wave, lc.GetLevelZone());
        var go = Make("spawn");
        // the triangle over the wave's span [0.2, 0.6] peaks at 1, doubled: every 0.5 s, past its level and limit
        Interval(go, "W", ("waveArea", LevelItem.Type.WaveRed), ("begin", 0f), ("end", 1f), ("maxFreq", 1f), ("waveFactor", 2f), ("minLevel", 2f));
        Interval(go, "N", ("begin", 0f), ("end", 1f), ("minFreq", 1f), ("unlimited", true));
        var sc = Controller(go, Vector3.zero);

        gm.ChangeState<DefendState>();
        Assert.Equal(5, sc.EstimateSpawnCount());
        RunFor(3f, 0.25f);
        // Inside the wave only W spawns, though N has a nonzero minimum frequency.
        Assert.All(Marker.spawns, s => Assert.Equal("W", s.kind));

        Marker.spawns.Clear();
        // Height 8 is past the wave's end at 6, so there is no area, W stops, and N alone spawns
        // twice.
        gm.tower.Height = 8;
        Assert.Null(lc.CurrentArea);
        gm.ChangeState<DefendState>();
        RunFor(3f, 0.25f);
        Assert.Equal(new[] { "N", "N" }, Marker.spawns.Select(s => s.kind));
    }

    [Fact]
    public void LevelsFollowTheTowerHeight()
    {
        var first = Fixed(10, new[] { new LevelArea(LevelItem.Type.WaveYellow, 6, 2) }, new[] { new LevelItem(LevelItem.Type.VaseDrop, 3) });
        var shifted = first.GetLevel(100);
        Assert.Equal((100, 110), (shifted.Start, shifted.End));
        // The shifted level adds 100 to its items, with the point at 3 and the area at 6 listed in
        // height order, while the source area keeps its height.
        Assert.Equal(new[] { 103, 106 }, shifted.Items.Select(i => i.Height));
        Assert.Equal(6, EngineHost.Get<LevelArea[]>(first, "areas")[0].Height);

        var gm = Game(3f, 1);
        var lc = Levels(first, Fixed(5));
        var completed = new List<int>();
        GameEventDispatcher.OnLevelCompleted += completed.Add;

        gm.tower.Height = 5;
        // At height 5 in a level of 10, the ratio is 0.5 and there is no area.
        Assert.Equal((0, 0.5f, (LevelArea)null, LevelController.Zone.Normal), (lc.GetLevelCounter(), lc.LevelCompletionRatio(5), lc.CurrentArea, lc.GetLevelZone()));
        gm.tower.Height = 8;
        // Height 8 falls in the yellow area at 6 to 8.
        Assert.Equal((LevelItem.Type.WaveYellow, LevelController.Zone.Wave), (lc.CurrentArea.Id, lc.GetLevelZone()));
        gm.tower.Height = 10;
        Assert.Equal((0, 1f), (lc.GetLevelCounter(), lc.LevelCompletionRatio(10)));
        gm.tower.Height = 11;
        // At height 11 the tower is in the second level, 10 to 15, at ratio 1/5 = 0.2.
        Assert.Equal((1, 0.2f, (LevelArea)null), (lc.GetLevelCounter(), lc.LevelCompletionRatio(11), lc.CurrentArea));
        gm.tower.Height = 16; // past the last level, which repeats
        // The last level repeats as 15 to 20, so height 16 gives counter 2 and ratio 0.2.
        Assert.Equal((2, 0.2f), (lc.GetLevelCounter(), lc.LevelCompletionRatio(16)));
        // Level completion was raised with counters 1 and 2, once each.
        Assert.Equal(new[] { 1, 2 }, completed);
    }
}
