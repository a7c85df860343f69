using UnityEngine;

/// <summary>
/// Will cause this GameObject to follow the Target transform by
/// copying its tranform/position in a late update step.
/// </summary>
public class TransformFollow : MonoBehaviour {

	/// <summary>
	/// The target.
	/// </summary>
	public Transform Target = null;
	
    private float timer = 0f;
    private Vector3 initialPosition;
    private Vector3 lastTargetPosition;

	/// <summary>
	/// An animation curve for easing in the movement to the target.
	/// </summary>    
	public AnimationCurve Curve = null;
	/// <summary>
	/// The time it takes to interpolate to the target.
	/// </summary>    
	public float InterpolationTime = 0.3f;
	
    void OnEnable()
    {
        if(Target != null)
        	lastTargetPosition = Target.position;
        initialPosition = transform.position;
        timer = 0f;
    } 
	
	void LateUpdate()
	{
		// Following stops while Target is unassigned.
		if(Target == null) return;
		
	    // Zero or negative interpolation time snaps straight to the target.
	    if(InterpolationTime <= 0f)
	        transform.position = Target.position;
	    else
	    {
			// Any target movement restarts the ease from the current position, so a target moving
			// every frame keeps the curve near its start.
			if (lastTargetPosition != Target.position)
	        {
	            timer = 0f;
	            initialPosition = transform.position;
	        }

	        timer += Time.deltaTime;
	        // Clamped so the curve input stays within 0 to 1.
	        timer = Mathf.Clamp(timer, 0f, InterpolationTime);
	
	        var diff = (Target.position - initialPosition);
	        // Curve must be assigned when InterpolationTime is positive. E.g. 0.15 s of 0.3
	        // evaluates the curve at 0.5.
	        transform.position = initialPosition + Curve.Evaluate(timer / InterpolationTime) * diff;
	
	        lastTargetPosition = Target.position;
	    }
	}
}
