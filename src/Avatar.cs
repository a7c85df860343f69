using UnityEngine;

/// <summary>A character on the tower; its AvDefend part defends it in the defend phase.</summary>
public class Avatar : MonoBehaviour
{
    /// <summary>How rare an avatar is; gems and rarity tags list one entry per value, in this order.</summary>
    public enum AvatarRarity
    {
        Common,
        Rare,
        Epic,
        Legendary
    }

    /// <summary>Whether enemies may choose it as a target.</summary>
    public bool targetable = true;

    /// <summary>The avatar's art, which carries its Flippable.</summary>
    public GameObject art;

    public AvDefend AvDefend { get { return GetComponent<AvDefend>(); } }

    /// <summary>Readies an avatar made from prefab: it takes the prefab's name.</summary>
    public void Initialize(Avatar prefab)
    {
        name = prefab.name;
    }

    /// <summary>Draws every sprite of the avatar on the given sorting layer, at the given order.</summary>
    public void SetSortingLayerAndOrder(string sortingLayer, int order)
    {
        foreach (SpriteRenderer spriteRenderer in GetComponentsInChildren<SpriteRenderer>(true))
        {
            spriteRenderer.sortingLayerID = SortingLayer.NameToID(sortingLayer);
            spriteRenderer.sortingOrder = order;
        }
    }
}
