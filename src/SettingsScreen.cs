using UnityEngine;

public class SettingsScreen : SimpleScreenCanvas {
	
	/// <summary>
	/// Clears the helper's dialog before the base transition runs.
	/// </summary>
	protected override void OnEnter(Vector2 transitionDir)
	{
		// Make sure that the dialog is closed when entering the Settings&Social screen
		Genie.currentGenie.ClearDialog();

		base.OnEnter(transitionDir);
	}

	protected override void OnExit(Vector2 transitionDir)
	{
		base.OnExit(transitionDir);
	}
}
