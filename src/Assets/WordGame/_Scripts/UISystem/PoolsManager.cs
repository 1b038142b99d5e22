/*
 * Keeps named PoolManager SpawnPools under this object's transform, creating a pool the first time
 * its name is asked for. CreatePrefabItem builds a prefab's preload settings and AddPrefabToPool
 * attaches it; a prefab already in the pool only gains an extra reference name. GetPrefabFromPool
 * spawns by name and falls back to those reference names, ReturnPrfabToPool despawns into the
 * named pool, and ReleasePools empties and destroys every pool.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// 缓存池管理,现只对8x4文字方块添加对象池,最多缓存5个 
/// </summary>
public class PoolsManager : MonoSingleton<PoolsManager>
{
    #region 成员

    /// <summary>
    /// 缓存池集合字典
    /// </summary>
    private Dictionary<string, SpawnPool> SpawnPoolDic = new Dictionary<string, SpawnPool>();

    #endregion

    #region 缓存池处理

    /// <summary>
    /// 创建缓存池
    /// </summary>
    /// <returns></returns>
    private SpawnPool CreatePool(string poolName = "DefaultPool")
    {
        SpawnPool sPool = PoolManager.Pools.Create(poolName);
        sPool.group.parent = transform;
        // Registered under the name GetPoolByName looks up; Dictionary.Add throws on a duplicate,
        // which cannot happen here because GetPoolByName calls this only for missing names.
        SpawnPoolDic.Add(poolName, sPool);
        return sPool;
    }

    /// <summary>
    /// 创建缓存池
    /// </summary>
    /// <returns></returns>
    public PrefabPool CreatePrefabItem(Transform vPrefab = null, int maxCount = 5, int loadFrames = 1, float delayTm = 0.0f)
    {
        PrefabPool tPool = new PrefabPool(vPrefab);
        tPool.prefab = vPrefab;
        // Preloads maxCount instances spread over loadFrames frames after delayTm seconds, by
        // default 5 instances in 1 frame with no delay; limitInstances turns on the pool's
        // instance cap.
        tPool.preloadAmount = maxCount;
        tPool.preloadTime = true;
        tPool.preloadFrames = loadFrames;
        tPool.preloadDelay = delayTm;
        tPool.limitInstances = true; 
        return tPool;
    }

    /// <summary>
    /// 向缓存池添加单个缓存对象
    /// </summary>
    /// <param name="poolName"></param>
    /// <param name="prefabPool"></param>
    public void AddPrefabToPool(string poolName = "DefaultPool", PrefabPool prefabPool = null, string keyName = null)
    {
        var csPool = GetPoolByName(poolName);

        // prefabPool must not be null, since its prefab is read to detect a prefab already
        // registered under another key.
        PrefabPool tmpInPrefabPool = IsPrefabInPool(csPool, prefabPool.prefab);
        if (tmpInPrefabPool != null)
        {
            // A prefab shared by several keys gets a single PrefabPool; the new key is only added
            // as a reference name so GetPrefabFromPool can resolve it.
            tmpInPrefabPool.RegRefName(keyName);
            return;
        }
        else
        {
            // The options list is what IsPrefabInPool and the name fallback search, so it is
            // filled alongside CreatePrefabPool.
            csPool._perPrefabPoolOptions.Add(prefabPool);
            csPool.CreatePrefabPool(prefabPool, keyName);
        }
    }

    /// <summary>
    /// 从缓存池里获取预制体对象
    /// </summary>
    /// <returns></returns>
    public Transform GetPrefabFromPool(string poolName = "DefaultPool", string prefabName = "")
    {
        var csPool = GetPoolByName(poolName);
        // When spawning by the given name yields null, the loop tries each prefab whose reference
        // names include it; if none does, null is returned.
        Transform outObj = csPool.Spawn(prefabName);
        if (null == outObj)
        {
            for (int i = 0; i < csPool._perPrefabPoolOptions.Count; i++)
            {
                if (csPool._perPrefabPoolOptions[i].ContainsRefName(prefabName))
                {
                    outObj = csPool.Spawn(csPool._perPrefabPoolOptions[i].prefab);
                    break;
                }
            }
        }
        return outObj;
    }

    /// <summary>
    /// 将预制体数据返回的缓存池
    /// </summary>
    /// <param name="prefab"></param>
    public void ReturnPrfabToPool(string poolName = "DefaultPool", Transform prefab = null)
    {
        // An unknown poolName creates a new, empty pool before despawning into it.
        var csPool = GetPoolByName(poolName);
        csPool.Despawn(prefab);
    }

    /// <summary>
    /// 判断缓存池是否含有对应的缓存对象
    /// </summary>
    /// <param name="vSpool"></param>
    /// <param name="vPrefabPoolItem"></param>
    /// <returns></returns>
    private PrefabPool IsPrefabInPool(SpawnPool vSpool, Transform vPrefabPoolItem)
    {
        for (int i = 0; i < vSpool._perPrefabPoolOptions.Count; i++)
        {
            if (vSpool._perPrefabPoolOptions[i].prefab == vPrefabPoolItem)
            {
                return vSpool._perPrefabPoolOptions[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据缓存池名字获取缓存池,找不到则会创建
    /// </summary>
    /// <param name="poolName"></param>
    /// <returns></returns>
    public SpawnPool GetPoolByName(string poolName = "DefaultPool")
    {
        if (SpawnPoolDic.ContainsKey(poolName))
        {
            return SpawnPoolDic[poolName];
        }
        else
        {
            return CreatePool(poolName);
        }
    }

    /// <summary>
    /// 清空所有缓存池
    /// </summary>
    public void ReleasePools()
    {
        foreach (string key in SpawnPoolDic.Keys)
        {
            // Each pool is emptied and released before its GameObject is destroyed; the dictionary
            // is cleared only after the loop because changing it inside foreach would throw.
            SpawnPoolDic[key].DespawnAll();
            SpawnPoolDic[key].Release();
            Destroy(SpawnPoolDic[key].gameObject);
        }
        SpawnPoolDic.Clear();
        
    }
    #endregion
}
