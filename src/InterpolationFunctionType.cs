/// <summary>The easing kinds InterpolationFunctions makes without a curve.</summary>
public enum InterpolationFunctionType
{
    Linear,
    EaseIn,
    EaseOut,
    SmoothStep
}
