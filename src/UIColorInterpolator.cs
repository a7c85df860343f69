/*
 * Animates a Graphic's color from a set color, or its current one, to a target. It does this
 * through an interpolation that InterpolationController creates, using the base class's easing,
 * time and delay. Clear restores the color captured in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Graphic))]
public class UIColorInterpolator : Interpolator
{
	[SerializeField] protected Color from;
	[SerializeField] protected Color to;

	protected Color original;
	protected Graphic graphic;

	protected override void Awake()
	{
		graphic = GetComponent<Graphic>();
		original = graphic.color;

		base.Awake();
	}

	protected override void Clear()
	{
		graphic.color = original;
	}

	protected override void BeginInterpolation()
	{
		InterpolationController.CreateInterpolation<UIColorInterpolation>().
			Init
			(
			graphic,
			interpolateFromCurrent ? graphic.color : from,
			to,
			useCustomInterpolationFunction ? 
				InterpolationFunctions.CustomInterpolationFunction(customInterpolationFunction) : 
				InterpolationFunctions.FromInterpolationFunctionType(interpolationFunctionType),
			time,
			delay
			);
	}
}
