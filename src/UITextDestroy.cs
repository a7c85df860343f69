/*
 * Returns this object to the Pool after time seconds of unscaled time, restarting the count on
 * every enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextDestroy : MonoBehaviour 
{
    [SerializeField] private float time = 1.0f;
    
    private float t;

    private void OnEnable()
    {
        t = 0.0f;
    }
    
    private void Update()
    {
        t += Time.unscaledDeltaTime;
        
        if(t >= time)
            Pool.Destroy(gameObject);
    }
}
