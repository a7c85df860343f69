using System;
using UnityEngine;

/// <summary>
/// Something that can die: killed (or not) by its owner, with listeners told of its death.
/// </summary>
public interface IKillable
{
    bool IsDead();
    void Die(bool killed);
    void RegisterToOnDeathEvent(Action<GameObject, bool> onDeath);
}
