/*
 * Loads an effect prefab from Resources, registers it in PoolsManager's shared effect pool under
 * its path, and takes an instance by that path. DespawnEffect hands an instance back to the same
 * pool.
 */
using UnityEngine;

/// <summary>
/// 特效生成管理器：特效放在PoolsManager的特效缓存池里
/// </summary>
public class SpawnManager : SingletonNoMono<SpawnManager>
{
    private const string EFFECT_POOL = "EffectPool";

    public Transform SpawnEffect(string path)
    {
        Transform prefab = Resources.Load<GameObject>(path).transform;
        PoolsManager.Instance.AddPrefabToPool(EFFECT_POOL, PoolsManager.Instance.CreatePrefabItem(prefab), path);
        return PoolsManager.Instance.GetPrefabFromPool(EFFECT_POOL, path);
    }

    public void DespawnEffect(Transform effect)
    {
        PoolsManager.Instance.ReturnPrfabToPool(EFFECT_POOL, effect);
    }
}
