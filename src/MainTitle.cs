using UnityEngine;

/// <summary>The game's title shown on the continue screen.</summary>
public class MainTitle : MonoBehaviour
{
}
