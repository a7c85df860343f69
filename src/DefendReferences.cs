/*
 * Holds inspector-set anchors, timings and zoom values, plus a Kind selector that defaults to
 * Generic, and does nothing with them itself.
 */
using UnityEngine;

public class DefendReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public enum Kind { 
		Generic,
		Tutorial
	}
	
	public Kind defendKind = Kind.Generic;
	
	public GameObject context;
	
	public Transform cameraReference;
	public float cameraZoom;
	
	public Transform climbReference;
	
	[TaldeDex.GameDesignParam("Defend", "")]
	public float defendTime = 30.0f;
	
	/// <summary>
	/// This value and the other initialized values are defaults only, and serialized inspector
	/// values override them.
	/// </summary>
	public float captureTimeScale = 0.2f;

	[TaldeDex.GameDesignParam("Defend", "")]
	public float captureZoomIn = 2.4f;
	[TaldeDex.GameDesignParam("Defend", "")]
	public float captureZoomInTime = 0.3f;
	[TaldeDex.GameDesignParam("Defend", "")]
	public float captureZoomOutTime = 0.3f;
	[TaldeDex.GameDesignParam("Defend", "")]
	public float captureZoomInWait = 0.4f;
	
	/// <summary>
	/// The int literal 10 is converted to the float 10.0.
	/// </summary>
	public float fallEndOffset = 10;
}
