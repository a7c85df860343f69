/*
 * Puts this sprite and its active child sprites on one sorting layer when moving right and another
 * otherwise, judged by world x change since the last LateUpdate.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class LayerForMovement : MonoBehaviour {
	[SerializeField]
	private string leftLayer;
	[SerializeField]
	private string rightLayer;
	private int leftLayerID;
	private int rightLayerID;
	
	private SpriteRenderer[] spriteRenderers;
	
	private Vector3 lastPosition;
	
	void Awake(){
		spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
	
		leftLayerID = SortingLayer.NameToID(leftLayer);
		rightLayerID = SortingLayer.NameToID(rightLayer);	
	}
	
	void Start () {
		lastPosition = transform.position;	
	}
	
	void LateUpdate () {
		Vector3 offset = transform.position - lastPosition;
		lastPosition = transform.position;
		foreach(SpriteRenderer spriteRenderer in spriteRenderers){
			// Standing still and moving left both pick the left layer.
			spriteRenderer.sortingLayerID = offset.x > 0? rightLayerID : leftLayerID;
		}
	}
}
