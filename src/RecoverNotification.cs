/*
 * Picks an animator controller for the avatar whose name matches the avatar field.
 */
using UnityEngine;

public class RecoverNotification : MonoBehaviour
{
	[SerializeField] private Animator avatarAnimator;
	[SerializeField] private NameAnimator[] animators;

	/// <summary>
	/// This must be set from code before Start runs, because Start reads it once.
	/// </summary>
	[HideInInspector]
	public string avatar;

	[System.Serializable]
	private struct NameAnimator
	{
		public string name;
		public RuntimeAnimatorController animatorController;
	}

	void Start()
	{
		foreach(var a in animators)
		{
			// The first matching name wins, and with no match the animator keeps its controller.
			if(a.name == avatar)
			{
				avatarAnimator.runtimeAnimatorController = a.animatorController;
				break;
			}
		}
	}
}
