/*
 * Defines camera movement strategies behind ICameraMovement, in three families that each move a
 * Transform's localPosition per UpdateCameraPosition call. Positioning movements head to a fixed
 * point, zoom movements slide along a direction vector while tracking CurrentZoom, and following
 * movements chase another Transform. Each family is set up through its own Set method, which must
 * run before the first update because it stores the transform the update writes to. Timed variants
 * reset their clock in that setter and stop once elapsed time exceeds their duration, while
 * instant variants do all their work in the setter. CameraShake adds a decaying sine offset on top
 * of the position the transform already holds.
 */
using UnityEngine;

/// <summary>
/// Position types are the ones called through the LateUpdate. 
/// </summary>
public abstract class CameraFollowingMovement: ICameraMovement
{
    protected Transform transform;
    protected Transform targetTransform;

    public abstract void UpdateCameraPosition();

    public virtual void SetTargetTransform(Transform transform, Transform targetTransform)
    {
        this.transform = transform;
        this.targetTransform = targetTransform;
    }
    
    public virtual bool IsDone()
    {
        // Vector3 equality in Unity is approximate, so tiny floating differences still count as
        // equal.
        return transform.localPosition == targetTransform.position;
    }
}

public class CameraCurvePositioning : CameraPositioningMovement
{
    private float time;
    /// <summary>
    /// t counts seconds since SetTargetPosition and is compared against the duration stored in
    /// time.
    /// </summary>
    private float t;

    private AnimationCurve curve;

    private Vector3 from = Vector3.zero;

    public CameraCurvePositioning(float time, AnimationCurve curve)
    {
        this.time = time;
        this.curve = curve;
    }

    public override void SetTargetPosition(Transform transform, Vector3 targetPosition)
    {
        base.SetTargetPosition(transform, targetPosition);
        this.t = 0f;
        // Capturing the start here makes the curve run from wherever the camera was when the new
        // target arrived.
        this.from = transform.localPosition;
    }

    public override void UpdateCameraPosition()
    {
        if (t > time)
        {
            return;
        }

        t += Time.deltaTime;
        // LerpUnclamped lets curve values outside 0..1 overshoot past the target or fall behind
        // the start. On the last step t can slightly exceed time, so the curve is evaluated just
        // past 1 once before updates stop.
        transform.localPosition = Vector3.LerpUnclamped(from, targetPosition, curve.Evaluate(t / time));
    }
}

public class CameraCurveZoom : CameraZoomMovement
{
    private float time;
    private float t;

    private float from;

    private AnimationCurve curve;

    public CameraCurveZoom(float time, AnimationCurve curve)
    {
        this.time = time;
        this.curve = curve;
    }

    public override void SetTargetZoom(Transform transform, Vector3 direction, float targetZoom, float currentZoom)
    {
        base.SetTargetZoom(transform, direction, targetZoom, currentZoom);
        this.t = 0f;
        // The zoom starts from the value the caller passes in, not from the transform's current
        // position.
        this.from = currentZoom;
    }

    public override void UpdateCameraPosition()
    {
        if (t > time)
        {
            return;
        }

        t += Time.deltaTime;
        
        CurrentZoom = Mathf.LerpUnclamped(from, targetZoom, curve.Evaluate(t / time));
        // Position is always CurrentZoom times direction; for example, a zoom of -3 with direction
        // (0,0,1) gives (0,0,-3).
        transform.localPosition = CurrentZoom * direction;
    }
}
public class CameraInstantPositioning: CameraPositioningMovement
{
    public override void SetTargetPosition(Transform transform, Vector3 targetPosition)
    {
        base.SetTargetPosition(transform, targetPosition);
        // The move happens immediately, so IsDone holds right after this call and the update has
        // nothing left to do.
        transform.localPosition = targetPosition;
    }

    public override void UpdateCameraPosition()
    {
    }
}

public class CameraInstantZoom: CameraZoomMovement
{
    public override void SetTargetZoom(Transform transform, Vector3 direction, float targetZoom, float currentZoom)
    {
        base.SetTargetZoom(transform, direction, targetZoom, currentZoom);
        // The zoom is applied immediately, just as the position is in CameraInstantPositioning.
        this.CurrentZoom = targetZoom;
        transform.localPosition = CurrentZoom * direction;
    }

    public override void UpdateCameraPosition()
    {
    }
}

public class CameraShake: ICameraModifier, ICameraMovement
{
    protected Transform transform;

    private Vector3 amp;
    private Vector3 freq;
    private Vector3 decay;

    private Vector3 period;
    private Vector3 duration;
    
    private float time;
    private float t;

    public CameraShake(Vector3 amp, Vector3 freq, Vector3 decay)
    {
        this.amp = amp;
        this.freq = freq;
        this.decay = decay;

        // Computing period:
        period = new Vector3(1 / freq.x, 1 / freq.y, 1 / freq.z);

        // The camera shaking is active while ANY direction is active:
        duration = 5 * new Vector3(period.x / decay.x, period.y / decay.y, period.z / decay.z);
        // With freq 10 and decay 2 on one axis, the period is 0.1 and that axis lasts 5 * 0.1 / 2
        // = 0.25 s; the largest axis value sets the total time.
        this.time = Mathf.Max(duration.x, duration.y, duration.z);
        t = 0f;
    }

    public void SetTransform(Transform transform)
    {
        this.transform = transform;
    }

    public bool IsDone()
    {
        // Becomes true once elapsed time exceeds the longest axis duration computed in the
        // constructor.
        return t > time;
    }

    public void UpdateCameraPosition()
    {
        if (t > time)
        {
            return;
        }

        t += Time.deltaTime;


        Vector3 amp = this.amp; // Copy
        // Each axis offset is amp * e^(-decay*t) * sin(2π*freq*t), so the displacement oscillates
        // while shrinking exponentially.
        amp.Scale(new Vector3(Mathf.Exp(-t * decay.x), Mathf.Exp(-t * decay.y), Mathf.Exp(-t * decay.z)));
        Vector3 ang = Mathf.PI * 2f * freq * t;
        amp.Scale(new Vector3(Mathf.Sin(ang.x), Mathf.Sin(ang.y), Mathf.Sin(ang.z)));

        // This frame's offset is added to the current position rather than replacing it, so the
        // shake layers over whatever position the transform already holds.
        transform.localPosition += amp;
    }
}
public class CameraSmoothDampZoom: CameraZoomMovement
{
    private float smoothTime;

    private float zoomVelocity;
    
    public CameraSmoothDampZoom(float smoothTime)
    {
        this.smoothTime = smoothTime;
    }

    public override void SetTargetZoom(Transform transform, Vector3 direction, float targetZoom, float currentZoom)
    {
        base.SetTargetZoom(transform, direction, targetZoom, currentZoom);
    }
    
    public override void UpdateCameraPosition()
    {
        // SmoothDamp carries zoomVelocity between calls and runs on every update, with no end
        // time. SetTargetZoom does not reset the velocity, so a new target starts with the current
        // motion.
        CurrentZoom = Mathf.SmoothDamp(CurrentZoom, targetZoom, ref zoomVelocity, smoothTime);

        transform.localPosition = CurrentZoom * direction;
    }
}

public class CameraSmoothFollowing: CameraFollowingMovement
{
    private Vector3 currentSpeed = Vector3.zero;

    private float acceleration;
    private float posToSpeedRatio;
    private float targetMaxDist;

    public CameraSmoothFollowing(float acceleration, float posToSpeedRatio, float targetMaxDist)
    {
        this.acceleration = acceleration;
        this.posToSpeedRatio = posToSpeedRatio;
        this.targetMaxDist = targetMaxDist;
    }

    public override void SetTargetTransform(Transform transform, Transform targetTransform)
    {
        this.transform = transform;
        this.targetTransform = targetTransform;
    }

    public override void UpdateCameraPosition()
    {
        Vector3 diff = targetTransform.position - transform.position;
        float dirMagnitude = diff.magnitude;

        Vector3 change = Vector3.zero;

        // Within targetMaxDist, speed grows toward the target in proportion to the distance until
        // it reaches distance * posToSpeedRatio. After that, speed is set directly to diff *
        // posToSpeedRatio.
        if (dirMagnitude <= targetMaxDist)
        {
            if (currentSpeed.magnitude < dirMagnitude * posToSpeedRatio)
            {
                currentSpeed += (diff.normalized) * acceleration * dirMagnitude * Time.deltaTime;
            }
            else
            {
                currentSpeed = diff * posToSpeedRatio;
            }

            change = currentSpeed * Time.deltaTime;

            // Prevent "over-charge"
            if (change.magnitude > dirMagnitude)
            {
                // Clamping to diff lands exactly on the target instead of passing it; for example,
                // a distance of 0.5 with a step of 0.8 moves only 0.5.
                change = diff;
            }
        }
        else
        {
            // Beyond targetMaxDist the camera jumps so it sits exactly targetMaxDist away; a
            // distance of 12 with a maximum of 10 moves it 2 toward the target, and currentSpeed
            // is left unchanged.
            float disp = dirMagnitude - targetMaxDist;
            change =  diff.normalized * disp;
        }

        transform.localPosition += change;
    }
}
public class CameraSmoothPositioning: CameraPositioningMovement
{
    private float time;
    private float t;

    private Vector3 from = Vector3.zero;

    public CameraSmoothPositioning(float time)
    {
        this.time = time;
    }

    public override void SetTargetPosition(Transform transform, Vector3 targetPosition)
    {
        base.SetTargetPosition(transform, targetPosition);
        this.t = 0f;
        this.from = transform.localPosition;
    }

    public override void UpdateCameraPosition()
    {
        if (t > time)
        {
            return;
        }

        t += Time.deltaTime;
        // Mathf.SmoothStep clamps its input to 0..1 and eases in and out, so the final step lands
        // exactly on the target.
        transform.localPosition = Vector3.Lerp(from, targetPosition, Mathf.SmoothStep(0f, 1f, t / time));
    }
}

public class CameraSmoothZoom: CameraZoomMovement
{
    private float time;
    private float t;

    private float from;
    
    public CameraSmoothZoom(float time)
    {
        this.time = time;
    }

    public override void SetTargetZoom(Transform transform, Vector3 direction, float targetZoom, float currentZoom)
    {
        base.SetTargetZoom(transform, direction, targetZoom, currentZoom);
        this.t = 0f;
        this.from = currentZoom;
    }

    public override void UpdateCameraPosition()
    {
        if (t > time)
        {
            return;
        }

        t += Time.deltaTime;
        
        // The same eased interpolation as CameraSmoothPositioning, applied to the scalar zoom,
        // which is then projected along direction.
        CurrentZoom = Mathf.Lerp(from, targetZoom, Mathf.SmoothStep(0f, 1f, t / time));
        transform.localPosition = CurrentZoom * direction;
    }
}
public class CameraSpringFollowing: CameraFollowingMovement
{
    /// <summary>
    /// The constructor overwrites these three defaults; only minDelta keeps its field value.
    /// </summary>
    private float springStiffness = 8f;
    private float springDamping = 4f;
    private float springLength = 16f;
    
    private float minDelta = 0.1f;
    
    private Vector3 velocity = Vector3.zero;

    public CameraSpringFollowing(float springStiffness, float springDamping, float springLength)
    {
        this.springStiffness = springStiffness;
        this.springDamping = springDamping;
        this.springLength = springLength;
    }
    
    public override void UpdateCameraPosition()
    {
        Vector3 diff = targetTransform.position - transform.position;
        Vector3 accel = Vector3.zero;

        // Inside springLength, acceleration is stiffness * diff minus damping * velocity. Outside
        // it, damping is dropped: for example, stiffness 8 and a distance of 20 beyond a length of
        // 16 give an acceleration of 160 along diff, with no braking.
        if (diff.magnitude < springLength)
        {
            accel = springStiffness * diff - springDamping * velocity;
        }
        else
        {
            accel = springStiffness * diff;
        }
        
        // Velocity is updated before position, so the position step uses this frame's new
        // velocity.
        velocity += accel * Time.deltaTime;

        transform.localPosition += velocity * Time.deltaTime;
    }

    public override bool IsDone()
    {
        // Counts as done within 0.1 units of the target.
        return (transform.localPosition - targetTransform.position).magnitude <= minDelta;
    }
}
public abstract class CameraPositioningMovement: ICameraMovement
{
    protected Transform transform;
    protected Vector3 targetPosition = Vector3.zero;

    public abstract void UpdateCameraPosition();

    public virtual void SetTargetPosition(Transform transform, Vector3 targetPosition)
    {
        this.transform = transform;
        this.targetPosition = targetPosition;
    }

    public virtual bool IsDone()
    {
        return transform.localPosition == targetPosition;
    }
}

/// <summary>
/// Zoom types are the ones called through the FixedUpdate.
/// </summary>
public abstract class CameraZoomMovement: ICameraMovement
{
    protected Transform transform;
    /// <summary>
    /// Stays forward until SetTargetZoom supplies a direction.
    /// </summary>
    protected Vector3 direction = Vector3.forward;
    protected float targetZoom;
    public float CurrentZoom { get; protected set; }

    public abstract void UpdateCameraPosition();
    
    public virtual void SetTargetZoom(Transform transform, Vector3 direction, float targetZoom, float currentZoom)
    {
        this.transform = transform;
        this.direction = direction;
        this.targetZoom = targetZoom;
        this.CurrentZoom = currentZoom;
    }

    public virtual bool IsDone()
    {
        // The default tolerance is 0.1 zoom units.
        return IsDone(0.1f);
    }
    
    public bool IsDone(float tolerance)
    {
        return Mathf.Abs(targetZoom - CurrentZoom) < tolerance;
    }
}
