/*
 * A scroll-list slot that stores a uniform scale and writes it to its transform on the next
 * Update, only after the value changes; selection state is kept for subclasses.
 */
using UnityEngine;

public class ScrollListSlot : MonoBehaviour
{
	[HideInInspector]
	public RectTransform rectTransform;

	private bool scaleChanged;

	protected bool selected;

	private float _scale = 1f;

	public float Scale
	{
		get
		{
			return _scale;
		}
		set
		{
			// Assigning the current value again leaves scaleChanged false, so Update skips the
			// transform write.
			if (value != _scale)
			{
				_scale = value;
				scaleChanged = true;
			}
		}
	}

	private void Awake()
	{
		rectTransform = GetComponent<RectTransform>();
	}

	private void Update()
	{
		if (scaleChanged)
		{
			UpdateScale();
		}
	}

	private void UpdateScale()
	{
		scaleChanged = false;
		base.transform.localScale = Vector3.one * _scale;
	}

	public virtual void Selected(bool state)
	{
		selected = state;
	}
}
