/*
 * Sizes this RectTransform to match a target's rect plus an offset. In play mode it resizes only
 * when forced or when the target's size changes, while in the editor it resizes every frame.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
[ExecuteInEditMode]
public class ResizeByTarget : MonoBehaviour
{
	[SerializeField] private RectTransform target;
	public Vector2 sizeOffset;

	private Vector2 lastSize;
	private RectTransform rectTransform;

	/// <summary>
	/// Starts true, so the first play-mode frame always resizes.
	/// </summary>
	public bool forceUpdate = true;

	void Start()
	{
		rectTransform = transform as RectTransform;
	}

	void LateUpdate()
	{
		if(Application.isPlaying)
		{
			if(forceUpdate || target.rect.size != lastSize)
			{
				forceUpdate = false;
				Resize(rectTransform);
				lastSize = target.rect.size;
			}
		}
		else
		{
			// The editor path checks for null because a target may be unassigned while editing.
			if(target != null)
			{
				Resize(transform as RectTransform);
			}
		}
	}

	void Resize(RectTransform rt)
	{
		// Target 200x100 with offset (20,-10) gives 220x90, and the current anchors are kept.
		rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, target.rect.width + sizeOffset.x);
		rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, target.rect.height + sizeOffset.y);
	}
}
