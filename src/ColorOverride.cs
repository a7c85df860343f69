using UnityEngine;

/// <summary>Marks a part of the scene whose colour is set apart from the game's colours.</summary>
public class ColorOverride : MonoBehaviour
{
}
