using UnityEngine;

/// <summary>The cloud of the avatar a dropped (orange) vase holds.</summary>
public class OrangeVaseAvatarCloud : MonoBehaviour
{
}
