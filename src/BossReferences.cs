/*
 * Holds inspector-assigned references and tuning values with no logic of its own; Unity serializes
 * each public field.
 */
using UnityEngine;

public class BossReferences : MonoBehaviour
{
	// ___________________
	// Inspector Attributes
	
	public GameObject context;
	
	public Transform cameraReference;
	
	public GameObject uiPanelPrefab;

	[TaldeDex.GameDesignParam("Enemies", "")]
	public int levelsForBoss;
	
	// ENEMIES
	public GameObject bossPrefab;
	public Vector3 bossSpawnOffset;
	
	public float cameraZoom;
}
