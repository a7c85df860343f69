/*
 * Button handler that raises the play game event.
 */
using UnityEngine;

public class PlayGameBtn : MonoBehaviour
{
	public void OnClick()
	{
		GameEventDispatcher.PlayGameButton();
	}
}
