/*
 * Keeps a text label showing the tower's partial height, formatted with a localized pattern. It
 * refreshes when progress loads and whenever the tower height changes.
 */
using UnityEngine;
using TaldeDex;
using UnityEngine.UI;

public class PartialHeightUI : MonoBehaviour 
{
	[SerializeField] Text partialHeightText;

	private const string DISTANCE_FORMAT = "DISTANCE_FORMAT";

	void Awake()
	{
		GameEventDispatcher.OnProgressLoaded += UpdatePartialHeight;
		GameEventDispatcher.OnTowerHeightChanged += OnTowerHeightChanged;
	}

	/// <summary>
	/// Unsubscribing here stops the static dispatcher from calling into a destroyed label.
	/// </summary>
	void OnDestroy()
	{
		GameEventDispatcher.OnProgressLoaded -= UpdatePartialHeight;
		GameEventDispatcher.OnTowerHeightChanged -= OnTowerHeightChanged;
	}

	void UpdatePartialHeight()
	{
		var i18n = Services.GetInstance().GetI18NSupport();
		string format = i18n.LocalizeString(DISTANCE_FORMAT);

		// The localized pattern fills slot {0}, so a pattern like "{0}m" with height 12 gives
		// "12m".
		partialHeightText.text = string.Format(format, GameManager.Instance.tower.PartialHeight);
	}

	void OnTowerHeightChanged(Tower tower)
	{
		UpdatePartialHeight();
	}
}
