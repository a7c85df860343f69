/*
 * Holds designer-tunable spawn settings for one prefab and turns the current difficulty level into
 * a spawn frequency factor.
 */
using UnityEngine;
using TaldeDex;

public class SpawnIntervalDefinition : MonoBehaviour {

	[GameDesignParam("Enemies","")]
	public float begin;
	[GameDesignParam("Enemies","")]
	public float end;
	[GameDesignParam("Enemies","")]
	public float minFreq;
	[GameDesignParam("Enemies","")]
	public float maxFreq;
	[GameDesignParam("Enemies","")]
	public bool unlimited;
	[GameDesignParam("Enemies","")]
	public int spawnLimit;
	[GameDesignParam("Enemies","")]
	public float minLevel;
	[GameDesignParam("Enemies","")]
	public float maxLevel;
	public LevelItem.Type waveArea;
	[GameDesignParam("Enemies","")]
	public float waveFactor = 1f;
	[GameDesignParam("Enemies","")]
	public float waveIncrementFactor = 1f;
	[GameDesignParam("Game","")]
	public float initialSpawnFreq = 1f;
	[GameDesignParam("Game","")]
	public float spawnFreqIncrement = 0.05f;
	public float counterInitialValue;
	public GameObject prefab;

	public float GetSpawnFreqFactor(bool inWave = false){

		// Grows linearly from initialSpawnFreq at difficulty 1; with the defaults at difficulty 3
		// it gives 1.1, or 1.2 in a wave whose waveIncrementFactor is 2.
		return initialSpawnFreq + spawnFreqIncrement * 
			(Singleton<GameManager>.Instance.DifficultyLevel-1) * (inWave ? waveIncrementFactor : 1f);
	}

}
