using UnityEngine;

/// <summary>A place on the tower for one avatar.</summary>
public class AvatarSlot : MonoBehaviour
{
    [SerializeField]
    Avatar avatar;

    public Avatar Avatar { get { return avatar; } set { avatar = value; } }

    /// <summary>Free when it holds no avatar, or its avatar was destroyed.</summary>
    public bool IsFree()
    {
        return avatar == null;
    }
}
