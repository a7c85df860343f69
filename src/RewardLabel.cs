/*
 * Shows a reward's coin amount and title by writing both strings into two serialized UI text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardLabel : MonoBehaviour
{
	[SerializeField]
	private Text coinsLabel;
	[SerializeField]
	private Text title;

	public void SetupLabel(string coins, string title)
	{
		this.coinsLabel.text = coins;
		this.title.text = title;
	}
}
