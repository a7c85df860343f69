using UnityEngine;

/// <summary>
/// Captures the first avatar that enters its trigger while enabled, and carries it at the capture
/// point: captureOffset from its own position.
/// </summary>
public class AvatarCapturer : MonoBehaviour
{
    public Vector3 captureOffset;

    Avatar avatar;

    public Avatar GetAvatar()
    {
        return avatar;
    }

    void OnTriggerEnter(Collider other)
    {
        // Trigger messages reach disabled components too; a disabled capturer takes nothing.
        Avatar entered = other.GetComponentInParent<Avatar>();
        if (!enabled || avatar != null || entered == null || entered.AvDefend.Captured)
        {
            return;
        }

        avatar = entered;
        avatar.AvDefend.Captured = true;
    }

    void LateUpdate()
    {
        if (avatar != null)
        {
            avatar.transform.position = transform.position + captureOffset;
        }
    }
}
