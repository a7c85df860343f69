/*
 * Counts time down each frame and hands the object to Pool.Destroy once it reaches zero, keeping
 * the starting value for pooled reuse.
 */
using UnityEngine;


public class AutoDestroy : MonoBehaviour, IPoolable
{
    public float time = 0.0f;
    private float originalTime;

	// Use this for initialization
	private void Start () {
        originalTime = time;
	}
	
    public void PoolStart(bool firstTime)
    {
        originalTime = time;
    }

    public void PoolAwake(bool firstTime)
    {
    }

    public void PoolOnDestroy()
    {
        // Restores the countdown so the next pooled spawn waits the full time again.
        time = originalTime;
    }

	// Update is called once per frame
	private void Update () {
        time -= Time.deltaTime;
        if (time <= 0.0f)
        {
            Pool.Destroy(gameObject);
        }
	}
}
