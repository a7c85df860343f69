/*
 * Sets a UI Graphic's colour at each step by interpolating between two colours, with the timing
 * left to the Interpolation base.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Fades a UI graphic from one colour to another.</summary>
public class UIColorInterpolation : Interpolation
{
    Graphic graphic;
    Color from;
    Color to;

    public void Init(Graphic graphic, Color from, Color to, Func<float, float> function, float time, float delay)
    {
        this.graphic = graphic;
        this.from = from;
        this.to = to;
        Init(function, time, delay);
    }

    protected override UnityEngine.Object Target { get { return graphic; } }

    protected override void Apply(float t)
    {
        // Unclamped, so a curve beyond 0..1 overshoots: t = 1.5 from black to white gives 1.5 on
        // each colour channel.
        graphic.color = Color.LerpUnclamped(from, to, t);
    }
}
