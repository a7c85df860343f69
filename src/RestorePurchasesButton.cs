using UnityEngine;
using TaldeDex;

/// <summary>
/// Add this component to a UI button to restore purchases after a reinstalls. 
/// </summary>
public class RestorePurchasesButton : MonoBehaviour
{
	/// <summary>
	/// Meant to be wired to a UI button's click event; it has no listener of its own.
	/// </summary>
	public void Restore()
	{
		Services.GetInstance().GetStore().RestorePurchases();
	}
}
