using UnityEngine;

/// <summary>Fades the sprites of its object and its children, keeping their colours.</summary>
public class Fader : MonoBehaviour
{
    public void SetAlpha(float alpha)
    {
        foreach (SpriteRenderer sRend in GetComponentsInChildren<SpriteRenderer>())
        {
            Color color = sRend.color;
            color.a = alpha;
            sRend.color = color;
        }
    }
}
