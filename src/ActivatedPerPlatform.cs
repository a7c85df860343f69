/*
 * Hides an object unless the app runs on one of the listed platforms, checking again each time it
 * is enabled or taken from a pool.
 */
using UnityEngine;

public class ActivatedPerPlatform : MonoBehaviour, IPoolable {

	
	public RuntimePlatform[] platforms;
	[SerializeField]
	private GameObject root;

	void OnEnable() {
		CheckActivated();
	}

	#region IPoolable implementation
	public void PoolAwake (bool firstTime) {
	
	}

	public void PoolStart (bool firstTime) {
		CheckActivated();
	}

	public void PoolOnDestroy () {

	}
	#endregion
	/// <summary>
	/// Returns whether any entry matches; an empty platforms array matches nothing, so the object
	/// is hidden. Without an assigned root, the component's own object is the one deactivated.
	/// </summary>
	public bool CheckActivated() {
		bool isPlatformOk = false;
		for (int i = 0; i < platforms.Length; i++)
		{
			if (PlatformDetect.IsPlatform(platforms[i]))
			{
				isPlatformOk = true;
				break;
			}
		}
		if(!isPlatformOk) {
			if(!root) {
				root = gameObject;
			}
			root.SetActive(false);
		}
		return isPlatformOk;
	}
}
