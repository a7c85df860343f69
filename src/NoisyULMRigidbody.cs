/*
 * From PoolStart onward, moves the body kinematically at the velocity it had then, plus an xy
 * jitter that grows over time; pool teardown zeroes velocity and restores physics.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class NoisyULMRigidbody : MonoBehaviour, IPoolable {
	[SerializeField][TaldeDex.GameDesignParam("Enemies", "")]
	float noisePeriod = 0.25f;
	[SerializeField][TaldeDex.GameDesignParam("Enemies", "")]
	float initialNoiseRadius = 0.25f;
	[SerializeField][TaldeDex.GameDesignParam("Enemies", "")]
	float noiseRadiusIncrementSpeed = 1f;
	float noiseRadius;
	Rigidbody rb;
	Vector3 position = Vector3.zero;
	Vector3 velocity = Vector3.zero;
	float t;
	Vector3 noise = Vector3.zero;

	void IPoolable.PoolAwake(bool firstTime)
	{
	}

	void IPoolable.PoolStart(bool firstTime)
	{
		Init();
	}

	void IPoolable.PoolOnDestroy()
	{
		rb.velocity = Vector3.zero;
		rb.isKinematic = false;
	}

	void Awake () {
		rb = GetComponent<Rigidbody>();
	}
	
	void Init () {
		t = 0;
		noiseRadius = initialNoiseRadius;
		noise = Vector3.zero;
		position = transform.position;
		velocity = rb.velocity;
		rb.isKinematic = true;
	}

	void Update () {
		t+= Time.deltaTime;
		noiseRadius += noiseRadiusIncrementSpeed * Time.deltaTime;
		// Every noisePeriod seconds a new offset is drawn within the current radius; for example,
		// after 1s with defaults the radius is up to 1.25.
		if(t > noisePeriod){
			t-=noisePeriod;
			float angle = Random.Range(0,2*Mathf.PI);
			float radius = Random.Range(0,noiseRadius);
			noise = radius*new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0);
		}
		Vector3 offset = velocity * Time.deltaTime;
		position += offset;
		// Noise is added to the tracked path rather than accumulated, so drift stays within the
		// radius.
		transform.position = position + noise;
	}
}
