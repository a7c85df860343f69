/*
 * Holds the vase price objects, assigned in the inspector.
 */
using UnityEngine;

public class GeniePrices : MonoBehaviour
{
    public GameObject[] vasePrices;
}
