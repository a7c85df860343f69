/*
 * Replaces the rigidbody's velocity with baseVelocity plus a random offset, first on the first
 * FixedUpdate and then every changeVelInterval seconds of physics time. With useSeed set, the
 * generator is seeded from the tower height, so objects initialized at the same height get the
 * same velocity sequence.
 */
using System;
using UnityEngine;
using Random = System.Random;

[RequireComponent(typeof(Rigidbody))]
public class RndVelocityRigidbody: MonoBehaviour
{
    [SerializeField] private bool useSeed = true;

    [SerializeField] private Vector3 rndRange = Vector3.one;

    [SerializeField] private float changeVelInterval = 0.3f;

    [SerializeField] private Vector3 baseVelocity = Vector3.zero;

    private float timer;

    private bool initialized = false;

    private Random random;

    private Rigidbody myRigidbody;

    private void FixedUpdate()
    {
        if (!initialized)
        {
            Init();
        }

        timer += Time.fixedDeltaTime;
        if (timer >= changeVelInterval)
        {
            // Subtracting the interval keeps leftover time; for example, 0.32 s with a 0.3 s
            // interval carries 0.02 s into the next cycle.
            timer -= changeVelInterval;
            ChangeVelocity();
        }
    }

    private void Init()
    {
        initialized = true;

        if (random == null)
        {
            random = useSeed ? new Random(Singleton<GameManager>.Instance.tower.Height) : new Random();
        }
        if (!myRigidbody)
        {
            myRigidbody = GetComponent<Rigidbody>();
        }

        ChangeVelocity();
    }

    private void ChangeVelocity()
    {
        // Each axis gets a magnitude in [0, range) and an independent random sign, so values span
        // (-range, range).
        Vector3 vel = new Vector3(
            (float)random.NextDouble() * rndRange.x * (random.NextDouble() >= 0.5 ? 1 : -1),
            (float)random.NextDouble() * rndRange.y * (random.NextDouble() >= 0.5 ? 1 : -1),
            (float)random.NextDouble() * rndRange.z * (random.NextDouble() >= 0.5 ? 1 : -1)
            );

        vel += baseVelocity;
        myRigidbody.velocity = vel;
    }
}
