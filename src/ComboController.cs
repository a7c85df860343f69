/*
 * Tracks a hit chain along with running hit and miss counts. Each Hit restarts a countdown and
 * raises the combo, sending it to the sound engine and the event dispatcher. Update lets the combo
 * lapse to zero once the countdown runs out, and Miss zeroes it at once. Bullets passed to
 * IgnoreMiss are exempt from EvaluateDeathBullet's miss until their death event removes them. Game
 * over clears the combo and the partial counts but keeps hits and misses. The component runs only
 * in DefendState.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComboController : Singleton<ComboController>
{
	float timer;
	int combo;
	int hits;
	int misses;

	int partialHits;
	int partialMisses;
    
	/// <summary>
	/// Seconds a combo survives after its latest hit.
	/// </summary>
	[SerializeField]
    float resetTime = 5f;

    HashSet<int> ignoreMiss = new HashSet<int>();

	protected override void Awake()
	{
        base.Awake();

        timer = 0;

        GameEventDispatcher.OnStateChanged += OnStateChanged;
        GameEventDispatcher.OnGameOver += Reset;
        GameEventDispatcher.OnBulletDeath += OnBulletDeath;
	}

    protected override void OnDestroy()
    {
        GameEventDispatcher.OnStateChanged -= OnStateChanged;
        GameEventDispatcher.OnGameOver -= Reset;
        GameEventDispatcher.OnBulletDeath -= OnBulletDeath;
        base.OnDestroy();
    }
	
	/// <summary>
	/// With resetTime 5, a combo with no new hit drops to zero after five seconds; outside
	/// DefendState the component is disabled, so the countdown pauses.
	/// </summary>
	void Update()
	{
		if(timer > 0)
		{
			timer -= Time.deltaTime;
			
			if(timer <= 0)
			{
				timer = 0;
				combo = 0;
			}
		}
	}

	public void Hit()
	{
		timer = resetTime;
		++combo;
		++hits;
		
		++partialHits;

		AkSoundEngine.SetRTPCValue("hit_chain", combo);
		AkSoundEngine.PostEvent("sfx_misc_hit", gameObject);
	    GameEventDispatcher.ComboHit(combo);
	}

	public void EvaluateDeathBullet(Bullet bullet)
	{
		int id = bullet.gameObject.GetInstanceID();
        if (bullet.IsComboLossBullet() && !ignoreMiss.Contains(id))
		{
			Miss();
		}
	}

	/// <summary>
	/// Dropping the ID on death stops the ignore set from growing.
	/// </summary>
	void OnBulletDeath(GameObject bullet)
	{
		int id = bullet.GetInstanceID();
		if (ignoreMiss.Contains(id))
		{
			ignoreMiss.Remove(id);
		}
	}

	public void Miss()
	{
		timer = 0;
		combo = 0;
		++misses;

		++partialMisses;

		AkSoundEngine.PostEvent("sfx_misc_miss", gameObject);
		// combo was zeroed above, so listeners always receive 0.
		GameEventDispatcher.OnComboMiss.Invoke(combo);
	}

	void Reset()
	{
		timer = 0;
		combo = 0;
		partialHits = 0;
		partialMisses = 0;
		ignoreMiss.Clear();
	}

	void OnStateChanged(GameState prevState, GameState currState)
	{
		enabled = currState is DefendState;
	}

	public float GetHitRatio()
	{
		float ratio = 0;
		if(hits+misses > 0)
		{
			// For example, 3 hits and 1 miss give 0.75.
			ratio = (float)hits/(hits+misses);
		}
		return ratio;
	}

	float PartialHitRatio()
	{
		// Counts only since the last Reset.
		return (float)partialHits/(partialHits+partialMisses);
	}

    public void IgnoreMiss(GameObject go)
    {
        if (!ignoreMiss.Contains(go.GetInstanceID()))
		{
			ignoreMiss.Add(go.GetInstanceID());
		}
    }
}
