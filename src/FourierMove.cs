/*
 * Moves along a curve whose x and y are each an average of sine terms, given as frequency and
 * phase pairs. Move advances an accumulated time and returns only the change in curve position, so
 * the curve's own offset at time zero is never applied. When randomized, the terms are regenerated
 * each time the object is taken from the pool, and the time is reset when it is returned.
 */
using UnityEngine;

public class FourierMove : BaseMove, IPoolable
{
    [SerializeField]
    float speed;

    [SerializeField]
    Vector2 scale;

    [SerializeField]
    bool randomized;

    [SerializeField]
    Vector2 randomMinFreq;

    [SerializeField]
    Vector2 randomMaxFreq;

    [SerializeField]
    Vector2 randomDepth;

    [SerializeField]
    Vector2[] xParams;

    [SerializeField]
    Vector2[] yParams;

    float totalTime;

    public override Vector3 Move(float deltaTime, float blending)
    {
        float prevTime = totalTime;
        totalTime += deltaTime;

        return CalculatePosition(totalTime) - CalculatePosition(prevTime);
    }

    Vector3 CalculatePosition(float time)
    {
        Vector3 position = Vector3.zero;

        foreach (Vector2 parX in xParams)
        {
            // Dividing by the term count keeps x within ±scale.x: two terms with scale.x 2 add at
            // most 1 each. With an empty array x stays zero.
            position.x += Mathf.Sin(speed * parX.x * Mathf.PI * time - parX.y) * scale.x / xParams.Length;
        }

        foreach (Vector2 parY in yParams)
        {
            position.y += Mathf.Sin(speed * parY.x * Mathf.PI * time - parY.y) * scale.y / yParams.Length;
        }

        return position;
    }

    void Randomize()
    {
        // The depth is rounded to a term count, but frequencies are divided by the unrounded
        // depth. For example, min 1, max 3 and depth 2 give two terms, each between 0.5 and 1.5.
        xParams = new Vector2[Mathf.RoundToInt(randomDepth.x)];
        yParams = new Vector2[Mathf.RoundToInt(randomDepth.y)];

        for (int i = 0; i < xParams.Length; i++)
        {
            xParams[i].x = Random.Range(randomMinFreq.x, randomMaxFreq.x) / randomDepth.x;
            // The phase is drawn from [0, 2π).
            xParams[i].y = Random.value * Mathf.PI * 2;
        }

        for (int i = 0; i < yParams.Length; i++)
        {
            yParams[i].x = Random.Range(randomMinFreq.y, randomMaxFreq.y) / randomDepth.y;
            yParams[i].y = Random.value * Mathf.PI * 2;
        }
    }

    public void PoolAwake(bool firstTime) { }

    public void PoolStart(bool firstTime)
    {
        if (randomized)
        {
            Randomize();
        }
    }

    public void PoolOnDestroy()
    {
        // Resetting here makes the next use start the curve from time zero.
        totalTime = 0;
    }
}
