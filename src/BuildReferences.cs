/*
 * Groups camera, shake, build-effect and design values set in the inspector, and runs no code of
 * its own.
 */
using UnityEngine;

public class BuildReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	public float cameraZoom;
	public Vector3 cameraShakeAmp;
	public Vector3 cameraShakeFreq;
	public Vector3 cameraShakeDecay;

	/// <summary>
	/// The initializers here and below are only defaults: once the component is saved in a scene or
	/// prefab, Unity uses the serialized inspector values instead.
	/// </summary>
	public float stateBeginDelay = 2.0f;
	
	public GameObject avatarBuildFx;
	public GameObject towerBuildFx;

	[TaldeDex.GameDesignParam("Build", "")]
	public int minSections = 4;
	[TaldeDex.GameDesignParam("Build", "")]
	public int levelHeight = 200;
	[TaldeDex.GameDesignParam("Build", "")]
	public int roundsPerLevel = 4;

	[TaldeDex.GameDesignParam("Camera", "")]
	public float cameraSpringStiffness = 64.0f;
	[TaldeDex.GameDesignParam("Camera", "")]
	public float cameraSpringDamping = 8.0f;
	[TaldeDex.GameDesignParam("Camera", "")]
	public float cameraSpringLength = 8.0f;

	[TaldeDex.GameDesignParam("Camera", "")]
	public float cadenceMeasureTime = 1.0f;
	[TaldeDex.GameDesignParam("Camera", "")]
	public float maxZoom = 200.0f;
	[TaldeDex.GameDesignParam("Camera", "")]
	public float maxCadence = 100.0f;
	/// <summary>
	/// Both curves run from 0 at time 0 to 1 at time 1. This Keyframe constructor sets zero
	/// tangents, so the curves ease in and out rather than forming a straight line.
	/// </summary>
	public AnimationCurve zoomCurve = new AnimationCurve(new Keyframe(0,0), new Keyframe(1,1));
	public AnimationCurve maxZoomCurve = new AnimationCurve(new Keyframe(0,0), new Keyframe(1,1));
}
