using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class will serve as the base for creating different strategies for bosses.
/// Note that most functions are declared cirtual and could then also be overriden in any child class to implement a child behaviour.
/// </summary>
public abstract class BaseStrategy : MonoBehaviour
{
	/// <summary>
	/// Replaced by SetRandomSeed; until then target and path choices are unseeded.
	/// </summary>
	protected System.Random random = new System.Random();

	private void Update()
	{

	}

	/// <summary>
	/// Recommended to be called by whatever ended them being aborted. Will check to destroy them when they are outside the screen.
	/// </summary>
	protected void PrepareForAbort()
	{
		//Add some components necessary to make sure the game object gets destroyed properly.
		if (GetComponent<Visibility>() == null)
		{
			gameObject.AddComponent<Visibility>();
		}
		if (GetComponent<ScreenAutoKill>() == null)
		{
			gameObject.AddComponent<ScreenAutoKill>();
		}
		// Enabled every time, even when the component already existed but was disabled.
		GetComponent<ScreenAutoKill>().enabled = true;
		// Marks the object as already shown so ScreenAutoKill can act once it leaves the screen,
		// even if it never entered it.
		GetComponent<ScreenAutoKill>().wasShown = true;
	}

	/// <summary>
	/// Start the strategy from scratch.
	/// </summary>
	/// <param name="seed">Give the seed if you want a predetermined strategy.</param>
	public void SetRandomSeed(int? seed)
	{
		// A null seed gives unseeded randomness; the same seed is also passed to every child
		// IRandomizer so the whole strategy repeats.
		if (seed != null)
		{
			random = new System.Random((int)seed);
		}
		else
		{
			random = new System.Random();
		}
		foreach (IRandomizer r in GetComponentsInChildren<IRandomizer>())
		{
			r.SetSeed(seed);
		}
	}

	/// <summary>
	/// Returns a random avatar, or null if not one exist
	/// </summary>
	/// <returns>
	/// A random avatar.
	/// </returns>
	public Avatar GetRandomAvatar()
	{
		List<Avatar> availableAvatars = new List<Avatar>();
		foreach (AvatarSlot slot in Singleton<GameManager>.Instance.avatarSlots)
		{
			// Only occupied slots whose avatar is ready to attack and targetable can be picked.
			if (!slot.IsFree() && slot.Avatar.AvDefend.ReadyToAttack() && slot.Avatar.targetable)
				availableAvatars.Add(slot.Avatar);
		}
		if (availableAvatars.Count > 0)
		{
			return availableAvatars[random.Next(availableAvatars.Count)];
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Will immediately try to make an abort, which is a focus attack that will only happen once and then the object will try to be destroyed.
	/// Some strategies may define the abort further in child classes.
	/// </summary>
	public abstract void Abort();
}
