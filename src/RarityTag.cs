/*
 * Activates the root whose array index equals the rarity's integer value and deactivates every
 * other root.
 */
using UnityEngine;

public class RarityTag : MonoBehaviour
{
    [SerializeField]
    private GameObject[] raritiesRoots;

    public void SetRarity(Avatar.AvatarRarity rarity)
    {
        int activeIndex = (int)rarity;
        for(int i = 0; i < raritiesRoots.Length; i++)
            raritiesRoots[i].SetActive(i == activeIndex);
    }
}
