using UnityEngine;

/// <summary>The stats of an avatar kind, kept on its prefab beside the Avatar.</summary>
public class AvatarSettings : MonoBehaviour
{
    public string avatarName;
    public Avatar.AvatarRarity avatarRarity;

    public static AvatarSettings GetSettings(Avatar avatar)
    {
        return avatar.GetComponent<AvatarSettings>();
    }
}
