using UnityEngine;

/// <summary>
/// A shot in flight: it raises OnBulletSpawn as it appears and OnBulletDeath as it goes (pooled or
/// destroyed).
/// </summary>
public class Bullet : MonoBehaviour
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
        GameEventDispatcher.BulletDeath(gameObject);
    }
}
