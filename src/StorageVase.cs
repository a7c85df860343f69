using UnityEngine;

/// <summary>A vase that keeps what is stored in it: the objects go inside it, as its children.</summary>
public class StorageVase : MonoBehaviour
{
	public void Store(GameObject[] objects)
	{
		foreach (GameObject stored in objects)
		{
			stored.transform.SetParent(transform, true);
		}
	}
}
