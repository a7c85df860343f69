using System.Collections.Generic;
using TaldeDex;
using UnityEngine;

/// <summary>
/// Shows objects above the scene: an object added here has its sprites moved onto the overlay's
/// sorting layer (OverlayObject) until it is removed, which it reports through Remove.
/// </summary>
public class OverlayScreen : MonoBehaviour
{
    [SerializeField] private string sortingLayerName = "Overlay";

    private readonly List<OverlayObject> objects = new List<OverlayObject>();

    public OverlayObject Add(GameObject go)
    {
        OverlayObject overlayObject = go.AddComponent<OverlayObject>();
        overlayObject.Initialize(this);
        objects.Add(overlayObject);
        return overlayObject;
    }

    public void Remove(OverlayObject overlayObject)
    {
        objects.Remove(overlayObject);
        Log.d("OverlayScreen: {0} removed, {1} left", overlayObject.name, objects.Count);
    }

    public int GetSortingLayerID()
    {
        return SortingLayer.NameToID(sortingLayerName);
    }
}
