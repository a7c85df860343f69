/*
 * Picks a random upward flight direction and a random depth velocity, then hands them to the
 * VelocityOverTimeMove base as fixed ranges before its own activation.
 */
using UnityEngine;

public class FlyAwayMove : VelocityOverTimeMove, IRandomizer
{
    [SerializeField]
    Vector2 zVelRndRange = new Vector2(.4f, .7f);

    System.Random random = new System.Random();

    public override void OnActivated()
    {
        // The direction starts 22.5° above right and then gains a further 0–45°, so it lands
        // between 22.5° and 67.5°.
        Vector3 flyDirection = Vector3.RotateTowards(Vector3.right, Vector3.up, 22.5f * Mathf.Deg2Rad, 0);
        flyDirection = Vector3.RotateTowards(flyDirection, Vector3.up, (float)random.NextDouble() * Mathf.PI / 4, 0);

        Vector3 dir = GetComponentInParent<Mover>().Direction;

        // The horizontal part is mirrored to match the sign of the Mover's direction.
        if (Mathf.Sign(flyDirection.x) != Mathf.Sign(dir.x))
        {
            flyDirection.x *= -1;
        }

        // Magnitude in zVelRndRange with a random sign; like the angle, drawn from the seedable
        // generator so SetSeed makes it repeatable.
        float zVelocity = (zVelRndRange[0] + (zVelRndRange[1] - zVelRndRange[0]) * (float)random.NextDouble()) * Mathf.Sign((float)random.NextDouble() - .5f);

        // Equal minimum and maximum make each base range a constant.
        velX.range = new Vector2(flyDirection.x, flyDirection.x);
        velY.range = new Vector2(flyDirection.y, flyDirection.y);
        velZ.range = new Vector2(zVelocity, zVelocity);
        base.OnActivated();
    }

    public void SetSeed(int? seed)
    {
        // A null seed gives an unseeded generator.
        if (seed != null)
        {
            random = new System.Random(seed.Value);
        }
        else
        {
            random = new System.Random();
        }
    }
}
