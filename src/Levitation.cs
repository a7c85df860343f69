/*
 * Bobs a transform up and down on a sine wave around its starting position. It uses
 * anchoredPosition3D for UI RectTransforms and localPosition otherwise. Amplitude and frequency
 * are each drawn once from their serialized ranges.
 */
using UnityEngine;

public class Levitation : MonoBehaviour
{

	[SerializeField]
	private Transform target;
	[SerializeField]
	private float minAmp = 1;
	[SerializeField]
	private float maxAmp = 1;
	[SerializeField]
	private float minFreq = 1;
	[SerializeField]
	private float maxFreq = 1;
	[SerializeField]
	private bool randomInit;
	[SerializeField]
	private bool uiMode;

	private Vector3 origin = Vector3.zero;
	private float amp;
	private float freq;
	
	private float t;

	private void Awake()
	{
		if(target == null)
		{
			target = transform;
		}
		
		origin = uiMode ? (target as RectTransform).anchoredPosition3D : target.localPosition;

		amp = Random.Range(minAmp, maxAmp);
		freq = Random.Range(minFreq, maxFreq);

		if(randomInit)
		{
			// Dividing a random angle in [0, 2π) by freq turns it into a time, so the wave starts
			// at that phase.
			t = Random.Range(0, 2*Mathf.PI)/freq;
		}
	}

	private void Update () 
	{
		// Unscaled time keeps the motion going while timeScale is 0.
		t += Time.unscaledDeltaTime;
		if(uiMode)
		{
			(target as RectTransform).anchoredPosition3D = origin + new Vector3(0, amp * Mathf.Sin(t * freq), 0);
		}
		else
		{
			target.localPosition = origin + new Vector3(0, amp * Mathf.Sin(t * freq), 0);
		}
	}
}
