/*
 * Thin wrapper that lets other code set, append to, recolor and rescale a UI Text, and recolor its
 * background Image, both assigned in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIText : MonoBehaviour 
{
    [SerializeField] private Text text;
    [SerializeField] private Image background;
    
    public void SetText(string str)
    {
        text.text = str;
    }
    
    public void SetTextScale(Vector3 size)
    {
        text.transform.localScale = size;
    }
    
    public void AppendText(string str)
    {
        text.text += str;
    }
    
    public void SetTextColor(Color color)
    {
        text.color = color;
    }
    
    public void SetBackgroundColor(Color color)
    {
        background.color = color;
    }
}
