/*
 * Shows an instantiated copy of an avatar prefab next to a fused-avatar stats widget and runs its
 * exit. Setup builds the widget with Exit as its callback, spawns the avatar copy and records
 * where a storage vase should appear. Exit fires the exit animation and, unless storing was turned
 * off, spawns a vase that stores this object. The onCloseRdy callback is cleared after it runs, so
 * CloseRdy and OnDestroy do not both invoke it.
 */
using UnityEngine;

public class ShowAvCloud : MonoBehaviour, IPoolable
{
    const string avatarSortingLayer = "Front";
    const int avatarLayerOrder = 1;

    static int exitHash = Animator.StringToHash("Exit");

    /// <summary>
    /// Guards Exit so the trigger and vase happen only once per use.
    /// </summary>
    bool leaving = false;

    [SerializeField]
    private Animator animator;
    [SerializeField]
    private Transform avatarParent;
    [SerializeField]
    private StorageVase storageVasePrefab;

    System.Action onCloseRdy;
    Avatar currentAvatar;
    Vector3 storageVasePosition;
    bool storeAvatar;

    void IPoolable.PoolAwake(bool firstTime)
    {

    }
    void IPoolable.PoolStart(bool firstTime)
    {

    }
    void IPoolable.PoolOnDestroy()
    {
		// Resetting the guard lets a pooled instance exit again after reuse.
		leaving = false;
        OnDestroy();
    }

    public void Setup(Avatar avPrefab, Vector3 storageVasePosition, System.Action onCloseRdy = null, bool storeAvatar = true)
    {
        AvatarSettings settings = AvatarSettings.GetSettings(avPrefab);
        this.onCloseRdy = onCloseRdy;
        this.storeAvatar = storeAvatar;

        UIWidgetMaker.Instance.MakeFusedAvatarStats(settings, Exit, true);

        SpawnAvatar(avPrefab);
        // Only Exit reads this value, when it places the vase.
        this.storageVasePosition = storageVasePosition;
    }

    protected virtual void SpawnAvatar(Avatar avPrefab)
    {
        currentAvatar = Object.Instantiate(avPrefab);
        currentAvatar.Initialize(avPrefab);
        currentAvatar.transform.SetParent(avatarParent, false);
        currentAvatar.art.GetComponent<Flippable>().SetDirection(Flippable.FlipDirection.Left);
        // Disables only the first collider found in the copy's hierarchy.
        currentAvatar.GetComponentInChildren<Collider>().enabled = false;
        currentAvatar.name += " Cloud";
        currentAvatar.SetSortingLayerAndOrder(avatarSortingLayer, avatarLayerOrder);
    }

    public void Exit()
    {
		if (leaving)
		{
			return;
		}

		leaving = true;
        animator.SetTrigger(exitHash);

        if (!storeAvatar)
        {
            return;
        }
        
        var storage = Object.Instantiate(storageVasePrefab);
        storage.transform.position = storageVasePosition;
        // The vase stores this cloud's own object, not the spawned avatar.
        storage.Store(new GameObject[] { gameObject });
    }

    public void CloseRdy()
    {
        if (onCloseRdy != null)
        {
            onCloseRdy();
        }

        onCloseRdy = null;
    }

    void OnDestroy()
    {
        if (onCloseRdy != null)
        {
            onCloseRdy();
        }

        onCloseRdy = null;

        if (currentAvatar != null)
        {
            // The avatar copy goes back through Pool rather than being destroyed directly.
            Pool.Destroy(currentAvatar.gameObject);
            currentAvatar = null;
        }
    }
}
