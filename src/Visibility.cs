/*
 * Classifies where a child sprite lies relative to the main camera's viewport: fully visible, or
 * off-screen in one of eight directions. The sprite's half-size in viewport units comes from its
 * bounds. A sprite only counts as off a side once all of it has crossed that edge plus the side's
 * margin. The bool overload discards the direction.
 */
using UnityEngine;

public class Visibility : MonoBehaviour 
{
    public enum ScreenVisibility
    {
        undefined,
        visible,
        leftBottomOverflow,
        centerBottomOverflow,
        rightBottomOverflow,
        rightMiddleOverflow,
        rightTopOverflow,
        centerTopOverflow,
        leftTopOverflow,
        leftMiddleOverflow,
    }
    
    /// <summary>
    /// Margins are in viewport units, where 1 is a full screen width or height, and positive values
    /// widen the area that still counts as visible.
    /// </summary>
    [SerializeField] float leftMargin;
    [SerializeField] float rightMargin;
    [SerializeField] float bottomMargin;
    [SerializeField] float topMargin;
    
    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    public bool TestVisibility()
    {
        ScreenVisibility screenVisibility;
        return TestVisibility(out screenVisibility);
    }
    
    public bool TestVisibility(out ScreenVisibility screenVisibility)
    {
        var renderer = spriteRenderer;    // Debe existir un spriteRenderer en la jerarquia de este gameobject
        screenVisibility = ScreenVisibility.undefined;
        
        // Without a SpriteRenderer the result stays undefined and the object counts as not
        // visible.
        if(renderer == null)
            return false;

        // Measured from the bounds center, so size is half the sprite's extent on screen.
        var center = renderer.bounds.center;
        var max = renderer.bounds.max;
        
        var screenCenter = Camera.main.WorldToViewportPoint (center);
        var screenMax = Camera.main.WorldToViewportPoint (max);
        var size = screenMax - screenCenter;
        
        // Horizontal overflow is tested first, and the nested vertical tests then separate the
        // corners. E.g. a center x of -0.3 with half-width 0.1 gives a right edge at -0.2, which
        // is off the left side when leftMargin is 0.
        if (screenCenter.x + size.x < 0.0f - leftMargin) 
        {
            if (screenCenter.y + size.y < 0.0f - bottomMargin) 
            {
                screenVisibility= ScreenVisibility.leftBottomOverflow;
            } else if (screenCenter.y - size.y > 1.0f + topMargin) 
            {
                screenVisibility= ScreenVisibility.leftTopOverflow;
            } else 
            {
                screenVisibility= ScreenVisibility.leftMiddleOverflow;
            }
        } else if (screenCenter.x - size.x > 1.0f + rightMargin) 
        {
            if (screenCenter.y + size.y < 0.0f - bottomMargin) 
            {
                screenVisibility= ScreenVisibility.rightBottomOverflow;
            } else if (screenCenter.y - size.y > 1.0f + topMargin) 
            {
                screenVisibility= ScreenVisibility.rightTopOverflow;
            } else 
            {
                screenVisibility= ScreenVisibility.rightMiddleOverflow;
            }
        } else if (screenCenter.y + size.y < 0.0f - bottomMargin) 
        {
            screenVisibility= ScreenVisibility.centerBottomOverflow;
        } else if (screenCenter.y - size.y > 1.0f + topMargin) 
        {
            screenVisibility= ScreenVisibility.centerTopOverflow;
        } else 
        {
            screenVisibility= ScreenVisibility.visible;
        }
        
        return screenVisibility == ScreenVisibility.visible;
    }
}
