/*
 * Tints the attached Graphic with inScreenColor while the current screen canvas prefab matches the
 * configured one, and restores the color captured in Awake once it no longer matches.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Graphic))]
public class ColorScreenCanvas : MonoBehaviour
{
	[SerializeField]
	ScreenCanvas screenCanvasPrefab;

	bool screenColorApplied = false;

	Graphic graphic;
	[SerializeField]
	Color inScreenColor = Color.magenta;
	Color defaultColor = Color.white;



	void Awake()
	{
		graphic = GetComponent<Graphic>();
		defaultColor = graphic.color;
	}

	void Update()
	{
		if ( screenCanvasPrefab == ScreenCanvas.GetCurrentScreenCanvasPrefab() && !screenColorApplied )
		{
			graphic.color = inScreenColor;
			// The flag limits each color write to one per transition instead of every frame.
			screenColorApplied = true;
		}

		if ( screenCanvasPrefab != ScreenCanvas.GetCurrentScreenCanvasPrefab() && screenColorApplied )
		{
			graphic.color = defaultColor;
			screenColorApplied = false;
		}
	}
}
