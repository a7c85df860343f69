using UnityEngine;

/// <summary>
/// A shot in flight: it raises OnBulletSpawn as it appears and, as it goes (pooled or destroyed), has
/// the combo judge its death, then raises OnBulletDeath.
/// </summary>
public class Bullet : MonoBehaviour, IBulletDestroyReceiver
{
    /// <summary>Whether its death without a hit breaks the combo.</summary>
    [SerializeField]
    bool comboLoss = true;

    public bool IsComboLossBullet()
    {
        return comboLoss;
    }

    void OnEnable()
    {
        GameEventDispatcher.BulletSpawn(gameObject);
    }

    void OnDisable()
    {
        if (ComboController.Instance != null)
            ComboController.Instance.EvaluateDeathBullet(this);
        GameEventDispatcher.BulletDeath(gameObject);
    }

    public bool IsEnabled()
    {
        return enabled;
    }

    /// <summary>Removes the bullet; its death is raised as it goes.</summary>
    public void DestroyBullet(bool quiet)
    {
        Pool.Destroy(gameObject);
    }
}
