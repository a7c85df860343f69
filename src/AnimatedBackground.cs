/*
 * Scrolls this object's material texture as a moving background. Each late frame the object is
 * snapped to the main camera's height, and the texture drifts sideways at a fixed rate. It also
 * scrolls vertically in step with the camera's movement, scaled by verticalSpeed, which goes up
 * while the game is in a BuildState.
 */
using UnityEngine;

public class AnimatedBackground : MonoBehaviour 
{
	private Transform camTransform;
	private float lastY = 0.0f;
	private Material material = default(Material); 
	[SerializeField] private float lateralSpeed = 1.0f;
	[SerializeField] private float verticalSpeedWhenBuilding = 2.0f;
	private float verticalSpeed = 1.0f;

    private void Start()
    {
        camTransform = Camera.main.transform;
        lastY = transform.position.y;
        material = this.GetComponent<Renderer>().material;

		GameEventDispatcher.OnStateChanged += OnStateChanged;
    }

	private void OnDestroy()
	{
		GameEventDispatcher.OnStateChanged -= OnStateChanged;
	}

    private void LateUpdate ()
    {
        transform.position = new Vector3(transform.position.x, camTransform.position.y, transform.position.z);

        float deltaY = transform.position.y - lastY;
        // Converts the height change from world units into texture-offset units: e.g. a 2-unit
        // rise with texture scale 1 and object height 10 adds 0.2 to the offset.
        float offSetY = deltaY * material.mainTextureScale.y / transform.localScale.y;

        lastY = transform.position.y;
 
        Vector2 offSet = material.mainTextureOffset;
		offSet.x += lateralSpeed * Time.deltaTime;
        offSet.y += offSetY * verticalSpeed;

        material.mainTextureOffset = offSet;
    }

	private void OnStateChanged(GameState prevState, GameState currState)
	{
		verticalSpeed = currState as BuildState != null ? verticalSpeedWhenBuilding : 1.0f;
	}
}
