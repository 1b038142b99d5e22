// Stand-in for the Pool Manager asset (PathologicalGames), which is not served: only what PoolsManager.cs calls,
// written from those calls. A pool keeps copies of its prefabs under its group and hands them out again.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        public SpawnPool Create(string poolName)
        {
            return new GameObject(poolName).AddComponent<SpawnPool>();
        }
    }

    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool preloadTime;
        public int preloadFrames = 2;
        public float preloadDelay;
        public bool limitInstances;
        internal List<Transform> mInstances = new List<Transform>();
        internal List<Transform> mDespawned = new List<Transform>();
        private List<string> mRefNames = new List<string>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        public void RegRefName(string name)
        {
            mRefNames.Add(name);
        }

        public bool ContainsRefName(string name)
        {
            return mRefNames.Contains(name);
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

        public Transform group
        {
            get { return transform; }
        }

        /// <summary>
        /// Registers the prefab pool under keyName and preloads its preloadAmount copies, inactive, under group.
        /// </summary>
        public void CreatePrefabPool(PrefabPool prefabPool, string keyName)
        {
            prefabPool.RegRefName(keyName);
            for (int i = 0; i < prefabPool.preloadAmount; i++)
            {
                Despawn(AddCopy(prefabPool));
            }
        }

        /// <summary>
        /// A copy of the prefab of that name, null where no pool's prefab has it.
        /// </summary>
        public Transform Spawn(string prefabName)
        {
            PrefabPool prefabPool = _perPrefabPoolOptions.Find(delegate(PrefabPool pool) { return pool.prefab.name == prefabName; });
            return prefabPool == null ? null : Spawn(prefabPool.prefab);
        }

        /// <summary>
        /// A despawned copy of the prefab, else a new one while limitInstances allows (at most preloadAmount), else null.
        /// </summary>
        public Transform Spawn(Transform prefab)
        {
            PrefabPool prefabPool = _perPrefabPoolOptions.Find(delegate(PrefabPool pool) { return pool.prefab == prefab; });
            if (prefabPool == null)
            {
                return null;
            }
            Transform instance;
            if (prefabPool.mDespawned.Count > 0)
            {
                instance = prefabPool.mDespawned[prefabPool.mDespawned.Count - 1];
                prefabPool.mDespawned.Remove(instance);
            }
            else if (!prefabPool.limitInstances || prefabPool.mInstances.Count < prefabPool.preloadAmount)
            {
                instance = AddCopy(prefabPool);
            }
            else
            {
                return null;
            }
            instance.gameObject.SetActive(true);
            return instance;
        }

        private Transform AddCopy(PrefabPool prefabPool)
        {
            Transform instance = ((GameObject)Instantiate(prefabPool.prefab.gameObject)).transform;
            instance.parent = group;
            prefabPool.mInstances.Add(instance);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            foreach (PrefabPool prefabPool in _perPrefabPoolOptions)
            {
                if (prefabPool.mInstances.Contains(instance) && !prefabPool.mDespawned.Contains(instance))
                {
                    instance.gameObject.SetActive(false);
                    instance.parent = group;
                    prefabPool.mDespawned.Add(instance);
                }
            }
        }

        public void DespawnAll()
        {
            foreach (PrefabPool prefabPool in _perPrefabPoolOptions)
            {
                prefabPool.mInstances.ForEach(Despawn);
            }
        }

        /// <summary>
        /// Destroys every copy and forgets its pools.
        /// </summary>
        public void Release()
        {
            foreach (PrefabPool prefabPool in _perPrefabPoolOptions)
            {
                prefabPool.mInstances.ForEach(delegate(Transform instance) { Destroy(instance.gameObject); });
            }
            _perPrefabPoolOptions.Clear();
        }
    }
}
