/*
 * Turns the child spawn interval definitions into a timed schedule of prefab spawns and plays it
 * back frame by frame. Each SetSpawning(true) runs CheckWave to enable, disable or wave-shape
 * intervals for the current area. It then builds one queue per interval over the defend time and
 * merges them into a single time-ordered queue. Update releases due entries round-robin across the
 * area spawners, and spawn counts are cleared only in Awake and on level completion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TaldeDex;

public class SpawnController : SpawnLogic
{
    [SerializeField]
    AreaSpawner[] areaSpawners;
    /// <summary>
    /// Built in LoadSpawnConfiguration, one per child SpawnIntervalDefinition, in the order
    /// GetComponentsInChildren returns them.
    /// </summary>
    SpawnInterval[] spawnIntervals;
    int spawnerIndex = 0;

    /// <summary>
    /// Merged schedule for the current defend phase, ordered by time; it is assigned only when
    /// SetSpawning(true) runs.
    /// </summary>
    Queue<Spawn> spawnQueue;
    float elapsedTime = 0;

    private class Spawn
    {
        public float time;
        public GameObject prefab;

        public Spawn(float time, GameObject prefab)
        {
            this.time = time;
            this.prefab = prefab;
        }
    }

    public class SpawnInterval
    {
        public SpawnIntervalDefinition definition;
        public float counter = 1;
        public float counterInitialValue;
        /// <summary>
        /// Counts spawns queued against spawnLimit; building a new queue does not clear it, only
        /// Reset does.
        /// </summary>
        public int spawnCount;
        public bool enabled = true;

        // wave modifier
        public bool inWave = false;
        private float waveBegin;
        private float waveEnd;

        public SpawnInterval(SpawnIntervalDefinition definition)
        {
            this.definition = definition;
            spawnCount = 0;
        }

        public void Reset()
        {
            counter = counterInitialValue;
            spawnCount = 0;
        }

        float Center { get { return (definition.begin + definition.end) / 2; } }

        /*
         * [begin..end], length
         * center, centerDistance
         * y(x) = max / centerDistance * (centerDistance - |center - x|) + min
        */
        public float getFreq(float x)
        {
            // In a wave the triangle is shaped over the wave's own ratio range, and the
            // definition's factor is requested with true.
            if (inWave)
                return InternalGetWaveFreq(x, waveBegin, waveEnd) * definition.GetSpawnFreqFactor( true );
            return InternalGetFreq(x) * definition.GetSpawnFreqFactor( false );
        }

        private float InternalGetFreq(float x)
        {
            if (!enabled)
                return 0;
            // limits
            if ((x < definition.begin) || (x > definition.end))
                return 0;

            float center = Center;
            float centerDist = center - definition.begin;
            // Triangle peaking at the center: with begin 0.2, end 0.6, minFreq 1 and maxFreq 2, x
            // = 0.3 gives center 0.4, centerDist 0.2, linearTriangle 0.1, result 0.1 * 2 / 0.2 + 1
            // = 2; at either edge it falls to minFreq.
            float linearTriangle = centerDist - Mathf.Abs(center - x);
            float result = linearTriangle * definition.maxFreq / centerDist + definition.minFreq;
            return result;
        }

        private float InternalGetWaveFreq(float x, float begin, float end)
        {
            if (!enabled)
                return 0;
            // limits
            if ((x < definition.begin) || (x > definition.end))
                return 0;

            // Only the peak position and width come from the wave range; x must still lie inside
            // the definition's own begin..end, checked above.
            float center = (begin + end) / 2;
            float centerDist = center - begin;
            float linearTriangle = centerDist - Mathf.Abs(center - x);
            float result = linearTriangle * definition.maxFreq / centerDist + definition.minFreq;
            result *= definition.waveFactor;
            return result;
        }

        public void SetWave(float waveBegin, float waveEnd)
        {
            this.inWave = true;
            this.waveBegin = waveBegin;
            this.waveEnd = waveEnd;
        }

        public void ResetWave()
        {
            this.inWave = false;
        }

        public string GetNameOverride()
        {
            return definition.GetComponent<GameDesignParamOverride>().nameOverride;
        }
    }
    public override void SetSpawning(bool spawning)
    {
        base.SetSpawning(spawning);
        if (spawning)
        {
            elapsedTime = 0;
            // CheckWave must run before the queue is built so the enabled flags and wave ranges
            // are current.
            CheckWave();
            GenerateSpawnQueue();
        }

    }

    void Awake()
    {
        if (areaSpawners == null || areaSpawners.Length == 0)
            areaSpawners = GetComponentsInChildren<AreaSpawner>();

        // Must precede Reset, which iterates spawnIntervals.
        LoadSpawnConfiguration();
        Reset();

        GameEventDispatcher.OnLevelCompleted += LevelCompleted;
    }

    void GenerateSpawnQueue()
    {
        Queue<Spawn>[] spawnQueues = new Queue<Spawn>[spawnIntervals.Length];
        // One-based level, compared against minLevel and maxLevel.
        int level = Singleton<LevelController>.Instance.GetLevelCounter()+1;
        float time = Singleton<GameManager>.Instance.defendReferences.defendTime;
        // Progress ratio from tower height; this is the x fed to each interval's frequency curve.
        float ratio = Singleton<LevelController>.Instance.LevelCompletionRatio( Singleton<GameManager>.Instance.tower.Height);

        for (int i = 0; i < spawnQueues.Length; i++)
        {
            spawnQueues[i] = GenerateSpawnQueue(spawnIntervals[i], level, time, ratio);
        }
        spawnQueue = MergeSpawnQueues(spawnQueues);

    }

    Queue<Spawn> GenerateSpawnQueue(SpawnInterval spawnInterval, int level, float time, float ratio)
    {
        Queue<Spawn> spawnQueue = new Queue<Spawn>();
        // Level bounds apply only outside waves; a maxLevel of 0 or less means no upper bound.
        if (!spawnInterval.inWave)
        {
            // Check levels for correct spawn of ufos
            if ((level < spawnInterval.definition.minLevel) || // not meet minimum level
                (spawnInterval.definition.maxLevel > 0 && level > spawnInterval.definition.maxLevel)) // meet maximum level
                return spawnQueue;
        }

        float baseFreq = spawnInterval.getFreq(ratio);
        // Zero frequency yields an empty queue and avoids dividing by zero below.
        if (baseFreq == 0)
            return spawnQueue;
        float spawnTimeInterval = 1 / spawnInterval.getFreq(ratio);
        spawnInterval.counter = spawnTimeInterval;

        // Schedules spawns at interval, 2*interval and so on, strictly before time: frequency 0.5
        // and defend time 5 give spawns at 2 and 4, and counter ends at 6.
        while (spawnInterval.counter < time)
        {
            // manage counters
            if (!spawnInterval.inWave && 
                // check if it is not infinite
                !spawnInterval.definition.unlimited &&
                spawnInterval.spawnCount >= spawnInterval.definition.spawnLimit)
                break;

            spawnQueue.Enqueue(new Spawn(spawnInterval.counter, spawnInterval.definition.prefab));
            // Waves skip the spawnLimit check above but still add to spawnCount, which then counts
            // toward the limit in later non-wave queues.
            spawnInterval.spawnCount++;

            spawnInterval.counter += spawnTimeInterval;
        }

        // Leaves counter as the overshoot past time, 1 in the example above.
        spawnInterval.counter -= time;
        return spawnQueue;
    }

    /// <summary>
    /// Merges the per-interval queues, each already sorted by time, by repeatedly taking the
    /// smallest head until all are empty.
    /// </summary>
    Queue<Spawn> MergeSpawnQueues(Queue<Spawn>[] spawnQueues)
    {
        Queue<Spawn> merged = new Queue<Spawn>();
        Spawn min = null;
        Queue<Spawn> minQueue = null;
        while (true)
        {
            min = null;
            minQueue = null;
            // search element to dequeue
            foreach (Queue<Spawn> queue in spawnQueues)
            {
                // if {possible mins} && {queue not empty}
                if ((queue.Count > 0))
                { // if this is the first -> is minimum. if not, compare nex with minimum
                    // Strict < keeps ties in the earlier queue, so equal times follow
                    // spawnIntervals order.
                    if ((min == null || queue.Peek().time < min.time))
                    {
                        min = queue.Peek();
                        minQueue = queue;
                    }

                }
            }

            // if none spawn queue -> exit
            if (min != null)
                merged.Enqueue(minQueue.Dequeue());
            else
                break;
        }
        return merged;
    }

    void Update()
    {
        if (!spawning)
            return;

        elapsedTime += Time.deltaTime;
        // At most one entry is released per frame even if several are due; the rest go out on
        // following frames.
        if (spawnQueue.Count > 0 && spawnQueue.Peek().time < elapsedTime)
        {
            // The second argument is true while the level is in its Wave zone.
            areaSpawners[spawnerIndex].Spawn(spawnQueue.Dequeue().prefab, Singleton<LevelController>.Instance.GetLevelZone() == LevelController.Zone.Wave);
            spawnerIndex++;
            if (spawnerIndex >= areaSpawners.Length)
                spawnerIndex = 0;
        }
    }

    void OnDestroy()
    {
        GameEventDispatcher.OnLevelCompleted -= LevelCompleted;
    }

    void LoadSpawnConfiguration()
    {
        SpawnIntervalDefinition[] definitions = GetComponentsInChildren<SpawnIntervalDefinition>();
        spawnIntervals = new SpawnInterval[definitions.Length];
        for (int i = 0; i < spawnIntervals.Length; i++)
        {
            spawnIntervals[i] = new SpawnInterval(definitions[i]);
            spawnIntervals[i].counterInitialValue = definitions[i].counterInitialValue;
        }
    }

    void Reset()
    {
        foreach (SpawnInterval spawnInterval in spawnIntervals)
            spawnInterval.Reset();
    }

    void LevelCompleted(int newLevel)
    {
        // Clears spawn counts so limits apply per level.
        Reset();
    }

    public void CheckWave()
    {
        LevelArea area = Singleton<LevelController>.Instance.CurrentArea;
        for (int i = 0; i < spawnIntervals.Length; i++)
        {
            // With no current area, every interval runs on its normal curve.
            if (area == null)
            {
                spawnIntervals[i].enabled = true;
                spawnIntervals[i].ResetWave();
            }
            else if (spawnIntervals[i].definition.waveArea == area.Id)
            {
                // The interval bound to this area gets the area's start and end heights, as
                // completion ratios, for its wave range.
                spawnIntervals[i].enabled = true;
                float waveBegin = Singleton<LevelController>.Instance.LevelCompletionRatio(area.Height);
                float waveEnd = Singleton<LevelController>.Instance.LevelCompletionRatio(area.EndHeight);
                spawnIntervals[i].SetWave(waveBegin, waveEnd);
            }
            else
            {
                // Every other interval is disabled, so getFreq returns 0 and its queue stays
                // empty.
                spawnIntervals[i].enabled = false;
                spawnIntervals[i].ResetWave();
            }
        }
        

    }

    public GameObject SpawnBird(GameObject prefab)
    {
        // Picks a random area spawner, never in wave mode, and leaves spawnerIndex untouched.
        return areaSpawners[Random.Range(0, areaSpawners.Length)].Spawn(prefab, false);
    }

    public int EstimateSpawnCount()
    {
        return spawnQueue.Count;
    }
}
