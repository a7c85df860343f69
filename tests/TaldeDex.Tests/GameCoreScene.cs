using UnityEngine;

/// <summary>Builds the game core of a scene: the GameManager with its tower and avatar slots.</summary>
static class GameCoreScene
{
    public static GameManager Manager(params AvatarSlot[] slots)
    {
        var go = EngineHost.CreateInactive("GameManager");
        var manager = go.AddComponent<GameManager>();
        manager.tower = go.AddComponent<Tower>();
        manager.avatarSlots = slots;
        go.SetActive(true);
        return manager;
    }

    /// <summary>A slot holding an avatar (with its AvDefend part), or an empty one.</summary>
    public static AvatarSlot Slot(bool withAvatar)
    {
        var slot = EngineHost.CreateInactive("slot").AddComponent<AvatarSlot>();
        if (withAvatar)
        {
            var avatar = EngineHost.CreateInactive("avatar");
            avatar.AddComponent<AvDefend>();
            slot.Avatar = avatar.AddComponent<Avatar>();
            avatar.SetActive(true);
        }
        slot.gameObject.SetActive(true);
        return slot;
    }
}
