/*
 * Waits for the first vase to open while keeping the genie's close button hidden. Any opened vase
 * except a reward vase advances the genie to its next stage. Exit or Abort unsubscribes from vase
 * events.
 */
using UnityEngine;

public class GenieFirstVaseStage : GenieStage
{
	protected override void OnEnter()
	{
		GameEventDispatcher.OnVaseOpened += OnVaseOpened;

		genie.UpdateCloseButton(false);
	}

	protected override void OnExit()
	{
		GameEventDispatcher.OnVaseOpened -= OnVaseOpened;

		Done();
	}

	public override void Abort()
	{
		base.Abort();

		GameEventDispatcher.OnVaseOpened -= OnVaseOpened;
	}

	private void OnVaseOpened(Vase vase)
	{
		// Reward vases are ignored and leave this stage waiting.
		if (vase is RewardVase)
		{
			return;
		}
		else if (vase is CoinsVase)
		{
			if (genie is RegularGenie)
			{
				((RegularGenie)genie).HideUnlock();
			}

			genie.UpdateCloseButton(false);
		}

		genie.NextStage();
	}
}
