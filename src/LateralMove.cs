/*
 * Moves in straight legs, each interpolated from the current position to a random next point.
 * Horizontally every leg goes the same way, toward the side of x=0 opposite the starting one.
 * Vertically the legs alternate above and below the starting height. Each leg's duration is its
 * distance over speed times the Mover's speed factor.
 */
using UnityEngine;
using TaldeDex;

public class LateralMove : BaseMove
{
    [SerializeField]
    Vector2 verticalAmplitudeRange = new Vector2(1, 2);
    [SerializeField]
    Vector2 horizontalAmplitudeRange = new Vector2(2, 4);
    [SerializeField, GameDesignParam("Enemies", "")]
    float speed = 1;

    private bool initialized;
    private float dir;
    private float duration;
    private float timer;

    public Vector3 starterPosition = Vector3.zero;
    Vector3 nextPoint = Vector3.zero;
    Vector3 iniPos = Vector3.zero;


    public override Vector3 Move(float deltaTime, float blending)
    {
        Vector3 displacement = Vector3.zero;

        // On the first call timer and duration are both 0, so that call and each call that ends a
        // leg return zero and plan the next leg instead.
        if (timer < duration)
        {
            timer += deltaTime;
            // Subtracting the current position makes the step land on the interpolated point even
            // if something else moved the object.
            displacement = Vector3.Lerp(iniPos, nextPoint, timer / duration) - transform.position;
        }
        else
        {
            CalculateNextPoint();
        }

        return displacement;
    }

    void CalculateNextPoint()
    {
        if (!initialized)
        {
            initialized = true;
            // The direction is +1 when starting left of x=0, otherwise -1, and it is fixed for all
            // later legs.
            dir = transform.position.x < 0 ? 1 : -1;

            starterPosition = transform.position;
        }

        iniPos = transform.position;

        nextPoint.x = transform.position.x + dir * Random.Range(horizontalAmplitudeRange[0], horizontalAmplitudeRange[1]);
        // Mathf.Sign(0) is 1, so the first leg rises. With a starting y of 0 and range 1–2, legs
        // go to y 1–2, then −1 to −2, and so on.
        nextPoint.y = starterPosition.y + Random.Range(verticalAmplitudeRange[0], verticalAmplitudeRange[1]) * Mathf.Sign(starterPosition.y - transform.position.y);

        // For example, distance 3 with speed 1 and factor 1 gives a 3 s leg.
        duration = (Vector3.Distance(transform.position, nextPoint) / (speed * mover.GetSpeedFactor()));
        timer = 0;
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        // Shows the starting height as a 40-unit line, plus the current leg's target.
        Gizmos.DrawLine(new Vector3(-20, starterPosition.y, 0), new Vector3(20, starterPosition.y, 0));

        Gizmos.DrawLine(transform.position, nextPoint);
    }
}
